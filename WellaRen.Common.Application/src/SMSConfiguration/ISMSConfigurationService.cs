/*
 * Declares one read, the SMS configuration record for a given id.
 */
using WellaRen.Common.Application.SMSConfiguration.Dto;

namespace WellaRen.Common.Application.SMSConfiguration
{
   public interface ISMSConfigurationService : WellaRen.Common.Test.IDependency
    {
        OutputSMSConfiguration GetSMSConfigurationById(int id);
    }
}
