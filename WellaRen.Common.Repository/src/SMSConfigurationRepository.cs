/*
 * Looks up a single SMS template record by its key through the generic repository base.
 */
using System.Linq;
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    /// <summary>
    ///  短信模版Repository
    /// </summary>
    public class SMSConfigurationRepository : Repository<SMSConfiguration>, ISMSConfigurationRepository, IDependency
    {
        /// <summary>
        /// 根据Id获取模版
        /// </summary>
        /// <param name="id">模版Id</param>
        /// <returns>模版</returns>
        public SMSConfiguration GetSMSConfigurationById(int id)
        {
            // Filters on Id and takes the first match, so an unknown id yields null rather than
            // throwing.
            return GetList(m=>m.Id==id).FirstOrDefault();
        }
    }
}
