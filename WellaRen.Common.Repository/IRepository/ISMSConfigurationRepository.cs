/*
 * Declares one read returning a single SMSConfiguration record for an int id.
 */
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 短信模版Repository(SMSConfigurationRepository)
    /// </summary>
    public interface ISMSConfigurationRepository : IDependency
    {
        SMSConfiguration GetSMSConfigurationById(int id);
    }
}
