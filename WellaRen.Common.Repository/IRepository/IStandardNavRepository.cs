/*
 * Declares one read returning the StandardNav list for an int id.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 网站底部菜单Repository(StandardNavRepository)
    /// </summary>
    public interface IStandardNavRepository : IDependency
    {
        List<StandardNav> GetAllNavByType(int id);
    }
}
