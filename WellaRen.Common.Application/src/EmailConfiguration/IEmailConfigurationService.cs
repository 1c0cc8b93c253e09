/*
 * Declares one read: an email configuration looked up by its integer id.
 */
using WellaRen.Common.Application.EmailConfiguration.Dto;
using WellaRen.Common.Test;

namespace WellaRen.Common.Application.EmailConfiguration
{
    public interface IEmailConfigurationService : IDependency
    {
        OutputEmailConfiguration GetEmailConfigurationById(int id);
    }
}
