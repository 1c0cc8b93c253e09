/*
 * Logs and looks up SMS sends through ISendSmsRespository. InsertSendSms maps InputSendSms to
 * Models.SendSms, and each read maps repository rows to OutputSendSms after registering that pair
 * with the static Mapper. The lists by IP and by mobile give callers the sends for one sender or
 * one number.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.SendSms.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.SendSms
{
    /// <summary>
    /// 短信发送记录：记录在 DTO 与 Models.SendSms 之间映射；按 IP、手机号的查询只看当天。
    /// </summary>
    public class SendSmsService : ISendSmsService
    {
        private ISendSmsRespository _sendSms;

        public SendSmsService(ISendSmsRespository sendSms)
        {
            this._sendSms = sendSms;
        }

        public List<OutputSendSms> GetSendSmsList()
        {
            Mapper.CreateMap<Models.SendSms, OutputSendSms>();
            // Lists every send the repository returns, with no filter at this layer.
            return _sendSms.GetSendSmsList().Select(Mapper.Map<Models.SendSms, OutputSendSms>).ToList();
        }

        public List<OutputSendSms> GetSendSmsByIp(string ip)
        {
            Mapper.CreateMap<Models.SendSms, OutputSendSms>();
            return _sendSms.GetSendSmsByIp(ip).Select(Mapper.Map<Models.SendSms, OutputSendSms>).ToList();
        }

        public List<OutputSendSms> GetSendSmsByMobile(string mobile)
        {
            Mapper.CreateMap<Models.SendSms, OutputSendSms>();
            return _sendSms.GetSendSmsByMobile(mobile).Select(Mapper.Map<Models.SendSms, OutputSendSms>).ToList();
        }

        public OutputSendSms GetSendSmsByMobileAndTime(string mobile)
        {
            Mapper.CreateMap<Models.SendSms, OutputSendSms>();
            // Returns a single record rather than a list, and the repository decides which one
            // matches the mobile.
            return Mapper.Map<Models.SendSms, OutputSendSms>(_sendSms.GetSendSmsByMobileAndTime(mobile));
        }

        public bool InsertSendSms(InputSendSms sms)
        {
            Mapper.CreateMap<InputSendSms, Models.SendSms>();
            return _sendSms.InsertSendSms(Mapper.Map<InputSendSms, Models.SendSms>(sms));
        }
    }
}
