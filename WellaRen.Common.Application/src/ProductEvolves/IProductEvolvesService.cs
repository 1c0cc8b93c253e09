/*
 * Declares one read, the list of product evolve records for a project id.
 */
using WellaRen.Common.Application.ProductEvolves.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.ProductEvolves
{
   public interface IProductEvolvesService : WellaRen.Common.Test.IDependency
    {
        List<OutputProductEvolves> GetProductEvolvesListByProjectId(int pid);
    }
}
