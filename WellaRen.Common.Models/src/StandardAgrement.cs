using System;

namespace WellaRen.Common.Models
{
    ///<summary>
    ///约定表
    ///</summary>
    public class StandardAgrement
    {
           /// <summary>
           /// One agreement entry: a name and the URL of its file. Name and FileUrl may both be
           /// null, and AddTime stays null unless the caller sets it.
           /// </summary>
           public StandardAgrement()
           {


           }
           /// <summary>
           /// Desc:Id值
           /// Default:
           /// Nullable:False
           /// </summary>           
           public int Id
    {get;set;}

           /// <summary>
           /// Desc:名称
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string Name
           {get;set;}

           /// <summary>
           /// Desc:文件URL
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string FileUrl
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
