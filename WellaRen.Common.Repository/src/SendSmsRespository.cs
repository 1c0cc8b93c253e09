/*
 * Stores and queries SMS send records through the generic repository base. The IP and mobile
 * lookups return only records added during the current local day, which lets callers count today's
 * sends per source. The mobile-and-time lookup finds a number's most recent send on any day, and
 * InsertSendSms writes a new record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    /// <summary>
    /// 短信发送类
    /// </summary>
    public class SendSmsRespository : Repository<SendSms>, ISendSmsRespository, IDependency
    {
        public List<SendSms> GetSendSmsList()
        {
            return GetQuery().ToList();
        }

        public List<SendSms> GetSendSmsByIp(string ip)
        {
            // The window runs from local midnight today to the next midnight, and both bounds are
            // strict, so a record stamped exactly at midnight is excluded.
            var dateTime1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            var dateTime2 = dateTime1.AddDays(1);
            return GetList(m => m.Ip == ip && m.AddTime > dateTime1 && m.AddTime < dateTime2).ToList();
        }

        public List<SendSms> GetSendSmsByMobile(string mobile)
        {
            var dateTime1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            var dateTime2 = dateTime1.AddDays(1);
            return GetList(m => m.Mobile == mobile && m.AddTime > dateTime1 && m.AddTime < dateTime2).ToList();
        }
        public SendSms GetSendSmsByMobileAndTime(string mobile)
        {
            // Searches all days, not just today, and returns the newest record, or null when the
            // number has never been sent to.
            return GetList(m => m.Mobile == mobile).OrderByDescending(m => m.AddTime).FirstOrDefault();
        }
        public bool InsertSendSms(SendSms sms)
        {
            return AddEntity(sms);
        }
    }
}
