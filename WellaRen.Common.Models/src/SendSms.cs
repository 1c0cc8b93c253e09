using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// One row per text-message code sent. It records the mobile number, the code, the client IP,
    /// the session, the page URL and the referrer. Only Id is non-nullable, so any of the other
    /// fields may be missing when read back.
    /// </summary>
    public class SendSms
    {
           /// <summary>
           /// The constructor sets nothing, so AddTime starts null on a new object. The getdate()
           /// in its doc is a column default and is not applied here.
           /// </summary>
           public SendSms()
           {


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           public int Id
    {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string Mobile
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string Ip
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:getdate()
           /// Nullable:True
           /// </summary>           
           public DateTime? AddTime
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string Code
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string Url
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public int? Platform
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string Referer
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string SessionId
           {get;set;}

    }
}
