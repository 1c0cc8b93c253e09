/*
 * Declares one read returning a single EmailConfiguration record for an int id.
 */
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 邮箱配置表(EmailConfigurationRepository)
    /// </summary>
    public interface IEmailConfigurationRepository : IDependency
    {
        EmailConfiguration GetEmailConfigurationById(int id);
    }
}
