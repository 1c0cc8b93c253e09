/*
 * Reads one email configuration by its Id, taking the first result from the base GetList filter,
 * so the result is null when no row has that id.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.Test;
using System.Linq;

namespace WellaRen.Common.Repository
{
    /// <summary>
    /// 邮箱配置表
    /// </summary>
    public class EmailConfigurationRepository : WellaRen.Common.RepositoryBase.Repository<EmailConfiguration>, IEmailConfigurationRepository, IDependency
    {
        /// <summary>
        /// 根据编号查询
        /// </summary>
        public EmailConfiguration GetEmailConfigurationById(int id)
        {
            return GetList(m => m.Id == id).FirstOrDefault();
        }
    }
}
