using System;

namespace WellaRen.Common.Models
{
    ///<summary>
    ///短信接口配置信息表
    ///</summary>
    public class SMSConfiguration
    {
           /// <summary>
           /// Settings for the text-message gateway: enterprise ID, account, password and interface
           /// address, plus two spare strings, extend1 and extend2. All fields but Id are nullable
           /// and the constructor sets none of them, so a sender must check for null before
           /// building a request.
           /// </summary>
           public SMSConfiguration()
           {


           }
           /// <summary>
           /// Desc:短信Id值
           /// Default:
           /// Nullable:False
           /// </summary>           
           public int Id
    {get;set;}

           /// <summary>
           /// Desc:企业ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string EnterpriseId
           {get;set;}

           /// <summary>
           /// Desc:账户
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string Account
           {get;set;}

           /// <summary>
           /// Desc:密码
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string PassWord
           {get;set;}

           /// <summary>
           /// Desc:接口地址
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string Interface
           {get;set;}

           /// <summary>
           /// Desc:扩展字段1
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string extend1
           {get;set;}

           /// <summary>
           /// Desc:扩展字段2
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string extend2
           {get;set;}

           /// <summary>
           /// Desc:添加时间
           /// Default:
           /// Nullable:True
           /// </summary>           
           public DateTime? AddTime
           {get;set;}

    }
}
