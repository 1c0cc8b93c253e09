/*
 * Supplies the images for the app home screen. It returns every AppHomeImage row whose IsDeleted
 * flag is false, in whatever order the store returns them, with no paging.
 */
namespace WellaRen.Common.Repository
{
    using System.Collections.Generic;
    using System.Linq;
    using WellaRen.Common.IRepository;
    using WellaRen.Common.RepositoryBase;
    using WellaRen.Common.Test;

    /// <summary>
    /// APP首页图片集合接口实现
    /// </summary>
    public class AppHomeImageRespository: Repository<WellaRen.Common.Models.AppHomeImage>, IAppHomeImageRespository, IDependency
    {
       /// <summary>
       ///获取APP首页图片集合
       /// </summary>
       /// <returns></returns>
        public List<Models.AppHomeImage> GetAllAppHomeImage()
        {
            return this.GetList(M => M.IsDeleted == false).ToList();
        }
        
    }
}
