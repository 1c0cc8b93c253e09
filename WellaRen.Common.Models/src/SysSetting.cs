using System;

namespace WellaRen.Common.Models
{
    ///<summary>
    ///系统设置
    ///</summary>
    public class SysSetting
    {
           /// <summary>
           /// A named system setting, where Default true marks the default one. RedPacketSwitch has
           /// a column default of 1, but it is a plain bool that the constructor leaves alone. A
           /// new object therefore starts with false, meaning off, unless the caller sets it. The
           /// two config strings hold the red-packet rules for the platform and for users.
           /// </summary>
           public SysSetting()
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
           /// Desc:系统设置
           /// Default:
           /// Nullable:False
           /// </summary>           
           public string SettingName
    {get;set;}

           /// <summary>
           /// Desc:系统设置:true:默认 false 不是
           /// Default:
           /// Nullable:False
           /// </summary>           
           public bool Default
    {get;set;}

           /// <summary>
           /// Desc:红包开关:true:开启 false 关闭
           /// Default:((1))
           /// Nullable:False
           /// </summary>           
           public bool RedPacketSwitch
    {get;set;}

           /// <summary>
           /// Desc:红包生成配置:平台送出配置
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string RedPacketConfigByAdmin
           {get;set;}

           /// <summary>
           /// Desc:红包生成配置:用户送出配置
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string RedPacketConfigByWeb
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           public bool IsDeleted
    {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           public System.DateTime AddDate
    {get;set;}

    }
}
