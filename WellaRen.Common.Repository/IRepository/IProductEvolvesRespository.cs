/*
 * Declares one read returning the ProductEvolves list for an int project id passed as pid.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by ProductEvolvesRespository.
    /// </summary>
    public interface IProductEvolvesRespository : IDependency
    {
        List<ProductEvolves> GetProductEvolvesListByProjectId(int pid);
    }
}
