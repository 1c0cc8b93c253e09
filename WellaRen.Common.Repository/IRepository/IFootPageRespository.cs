/*
 * Declares FootPage reads: all rows, or a list selected by an int id; both return lists.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by FootPageRespository.
    /// </summary>
    public interface IFootPageRespository : IDependency
    {
        List<FootPage> GetAllFootPage();
        List<FootPage> GetAllFootPageBySort(int id);
    }
}
