using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// Search-engine settings for a page: title, keywords and description, found by Name and Url.
    /// IsDeleted is a plain flag, so a flagged row stays in the table and listings have to filter
    /// on it.
    /// </summary>
    public class Seo
    {
           /// <summary>
           /// Sort, Location, IsDeleted and AddDate are non-nullable, and nothing here assigns
           /// them. A new object therefore carries 0, 0, false and DateTime.MinValue until the
           /// caller sets each one.
           /// </summary>
           public Seo()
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
           public string Name
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string Title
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
           public string KeyWords
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string Description
           {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           public int Sort
    {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           public int Location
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
