using System;

namespace WellaRen.Common.Models
{
    ///<summary>
    ///规范导航表
    ///</summary>
    public class StandardNav
    {
           /// <summary>
           /// One navigation entry for either menu. Type 1 is WeChat navigation and 2 is PC
           /// navigation. WXPosition, from 1 to 8, places an item on the WeChat menu, and nothing
           /// here checks that range. Sort and IsEnable are nullable, so ordering and visibility
           /// queries must say where null falls.
           /// </summary>
           public StandardNav()
           {


           }
           /// <summary>
           /// Desc:NavId值
           /// Default:
           /// Nullable:False
           /// </summary>           
           public int Id
    {get;set;}

           /// <summary>
           /// Desc:导航名称
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string Name
           {get;set;}

           /// <summary>
           /// Desc:导航Url
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string Url
           {get;set;}

           /// <summary>
           /// Desc:导航图片
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string Img
           {get;set;}

           /// <summary>
           /// Desc:是否显示
           /// Default:
           /// Nullable:True
           /// </summary>           
           public bool? IsEnable
           {get;set;}

           /// <summary>
           /// Desc:排序
           /// Default:
           /// Nullable:True
           /// </summary>           
           public int? Sort
           {get;set;}

           /// <summary>
           /// Desc:微信导航位置(1-8)
           /// Default:
           /// Nullable:True
           /// </summary>           
           public int? WXPosition
           {get;set;}

           /// <summary>
           /// Desc:1微信导航 2PC导航
           /// Default:
           /// Nullable:True
           /// </summary>           
           public int? Type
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
