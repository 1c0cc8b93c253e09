using System;

namespace WellaRen.Common.Models
{
    ///<summary>
    ///提示语表
    ///</summary>
    public class StandardPrompt
    {
           /// <summary>
           /// Prompt text found by PromptType. PromptType is a free string, not an enum, so lookups
           /// match on the stored text. Nothing here stops two rows from sharing a type.
           /// </summary>
           public StandardPrompt()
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
           /// Desc:提示语类型
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string PromptType
           {get;set;}

           /// <summary>
           /// Desc:提示语
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string PromptContent
           {get;set;}

           /// <summary>
           /// Desc:是否有效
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
