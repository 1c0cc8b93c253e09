using System;

namespace WellaRen.Common.Models
{
    ///<summary>
    ///支付平台表
    ///</summary>
    public class StandardPay
    {
           /// <summary>
           /// Payment platform settings: name, merchant number, key and account, plus ExtEnd and
           /// ExtEnd2 for extra values. Per its doc, Alipay uses only Account, so code for that
           /// platform should not expect PayMerchantId or PayKey. IsEnable is nullable, so null is
           /// neither on nor off.
           /// </summary>
           public StandardPay()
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
           /// Desc:支付平台名称
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string PayName
           {get;set;}

           /// <summary>
           /// Desc:支付商户号
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string PayMerchantId
           {get;set;}

           /// <summary>
           /// Desc:支付平台密钥
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string PayKey
           {get;set;}

           /// <summary>
           /// Desc:账户名称（支付宝只有该参数）
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string Account
           {get;set;}

           /// <summary>
           /// Desc:扩展字段
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string ExtEnd
           {get;set;}

           /// <summary>
           /// Desc:扩展字段2
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string ExtEnd2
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
