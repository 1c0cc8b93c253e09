using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// One user's delivery choice for one message. IsInside, IsMobile and IsEmail are separate
    /// flags, so any mix of channels can be on at once.
    /// </summary>
    public class SetMessage
    {
           /// <summary>
           /// All three flags are bool?, so a new instance holds null rather than false. Readers
           /// must decide what null means, for example by calling GetValueOrDefault().
           /// </summary>
           public SetMessage()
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
           public int? MessageId
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public int? UserId
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public DateTime? AddDate
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public bool? IsInside
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public bool? IsMobile
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public bool? IsEmail
           {get;set;}

    }
}
