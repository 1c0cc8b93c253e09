/*
 * Reads one mail-sending configuration by Id from the repository and maps it to
 * OutputEmailConfiguration with AutoMapper.
 */
using AutoMapper;
using WellaRen.Common.Application.EmailConfiguration.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.EmailConfiguration
{
    /// <summary>
    /// 邮件发送设置：按Id读取。
    /// </summary>
    public class EmailConfigurationService : IEmailConfigurationService
    {
        private IEmailConfigurationRepository _emailConfiguration;

        public EmailConfigurationService(IEmailConfigurationRepository emailConfiguration)
        {
            this._emailConfiguration = emailConfiguration;
        }

        /// <summary>
        /// CreateMap runs before Map on each call because Map needs the map registered. The id goes
        /// to the repository unchanged.
        /// </summary>
        public OutputEmailConfiguration GetEmailConfigurationById(int id)
        {
            Mapper.CreateMap<Models.EmailConfiguration, OutputEmailConfiguration>();
            return Mapper.Map<Models.EmailConfiguration, OutputEmailConfiguration>(_emailConfiguration.GetEmailConfigurationById(id));
        }
    }
}
