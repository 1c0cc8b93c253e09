/*
 * Reads the site information record, treated as a single row, through the generic repository base.
 */
using System.Linq;
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    /// <summary>
    /// 设置站点信息Repository
    /// </summary>
    public class SetWebInfoRepository: Repository<SetWebInfo>,ISetWebInfoRepository, IDependency
    {
        /// <summary>
        /// 获取站点信息
        /// </summary>
        /// <returns>站点信息</returns>
        public SetWebInfo GetSetWebInfo()
        {
            // Takes whichever row the query yields first, with no ordering. An empty table gives
            // null.
            return GetQuery().FirstOrDefault();
        }
    }
}
