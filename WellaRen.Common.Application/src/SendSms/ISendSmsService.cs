/*
 * Declares reads of sent SMS records, either unfiltered or filtered by IP or by mobile, plus a
 * bool-returning insert. GetSendSmsByMobileAndTime takes only the mobile and returns a single
 * record, so any time condition in its name is not a parameter.
 */
using WellaRen.Common.Application.SendSms.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.SendSms
{
    public interface ISendSmsService : WellaRen.Common.Test.IDependency
    {
        /// <summary>
        /// 获取发送短信信息
        /// </summary>
        /// <returns></returns>
        List<OutputSendSms> GetSendSmsList();

        List<OutputSendSms> GetSendSmsByIp(string ip);

        List<OutputSendSms> GetSendSmsByMobile(string mobile);

        OutputSendSms GetSendSmsByMobileAndTime(string mobile);
        
        /// <summary>
        /// 插入短信发送记录
        /// </summary>
        /// <param name="sms"></param>
        /// <returns></returns>
        bool InsertSendSms(InputSendSms sms);
    }
}
