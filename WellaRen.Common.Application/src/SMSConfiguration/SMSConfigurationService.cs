/*
 * Reads one SMS configuration row by id through ISMSConfigurationRepository and copies it into
 * OutputSMSConfiguration, including its account and password fields, after registering that map.
 */
using AutoMapper;
using WellaRen.Common.Application.SMSConfiguration.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.SMSConfiguration
{
    /// <summary>
    /// 短信发送设置：按Id读取。
    /// </summary>
    public class SMSConfigurationService : ISMSConfigurationService
    {
        private ISMSConfigurationRepository _smsConfiguration;

        public SMSConfigurationService(ISMSConfigurationRepository smsConfiguration)
        {
            this._smsConfiguration = smsConfiguration;
        }

        public OutputSMSConfiguration GetSMSConfigurationById(int id)
        {
            Mapper.CreateMap<Models.SMSConfiguration, OutputSMSConfiguration>();
            // Every same-named property is copied, and nothing here filters or masks fields.
            return Mapper.Map<Models.SMSConfiguration, OutputSMSConfiguration>(_smsConfiguration.GetSMSConfigurationById(id));
        }
    }
}
