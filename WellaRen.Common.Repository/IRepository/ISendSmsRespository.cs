/*
 * Declares SendSms access: all rows, lists by ip or by mobile string, a single record by mobile,
 * and an insert returning bool.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 短信发送类(SendSmsRespository)
    /// </summary>
    public interface ISendSmsRespository : IDependency
    {
        List<SendSms> GetSendSmsList();
        List<SendSms> GetSendSmsByIp(string ip);
        List<SendSms> GetSendSmsByMobile(string mobile);
        SendSms GetSendSmsByMobileAndTime(string mobile);
        bool InsertSendSms(SendSms sms);
    }
}
