/*
 * Declares a single read returning every AppHomeImage record as a list, with no paging or filter
 * parameters.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// APP首页图片集合接口实现(AppHomeImageRespository)
    /// </summary>
    public interface IAppHomeImageRespository : IDependency
    {
        List<Models.AppHomeImage> GetAllAppHomeImage();
    }
}
