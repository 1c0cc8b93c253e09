/*
 * Provides Operation entities with the base Repository<Operation> data access and declares no
 * members of its own.
 */
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.Test;
using System.Linq.Expressions;
namespace WellaRen.Common.Repository
{
    public class OperationRespository : Repository<Operation>, IOperationRespository, IDependency
    {
    }
}
