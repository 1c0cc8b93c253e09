using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// Base totals for the homepage: project count, people count and two money sums. All are int?,
    /// so the money sums hold whole numbers only.
    /// </summary>
    public class SetIndexBaseNumber
    {
           /// <summary>
           /// The ((0)) defaults belong to the columns. A new instance holds null in every total,
           /// so readers must handle null as well as 0.
           /// </summary>
           public SetIndexBaseNumber()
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
           /// Default:((0))
           /// Nullable:True
           /// </summary>           
           public int? AllProjectCount
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:((0))
           /// Nullable:True
           /// </summary>           
           public int? AllPeopleCount
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:((0))
           /// Nullable:True
           /// </summary>           
           public int? AllPreProjectMoney
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:((0))
           /// Nullable:True
           /// </summary>           
           public int? AllSuccessProjectMoney
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public DateTime? AddTime
           {get;set;}

    }
}
