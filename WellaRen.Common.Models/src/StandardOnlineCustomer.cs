using System;

namespace WellaRen.Common.Models
{
    ///<summary>
    ///在线客服
    ///</summary>
    public class StandardOnlineCustomer
    {
           /// <summary>
           /// One online support entry, with a display name and its content. IsEnable is bool?, so
           /// a row can be enabled, disabled or unset. A list of active entries has to choose which
           /// of the three to show.
           /// </summary>
           public StandardOnlineCustomer()
           {


           }
           /// <summary>
           /// Desc:ID值
           /// Default:
           /// Nullable:False
           /// </summary>           
           public int Id
    {get;set;}

           /// <summary>
           /// Desc:在线客服名称
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string OnlineName
           {get;set;}

           /// <summary>
           /// Desc:在线客服内容
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string OnlineContent
           {get;set;}

           /// <summary>
           /// Desc:状态
           /// Default:
           /// Nullable:True
           /// </summary>           
           public bool? IsEnable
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
