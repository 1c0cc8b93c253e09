/*
 * Serves paged lists of ZCProjects records for a set of listing screens. Each method filters
 * ZCProjects by either ProjectCheckStatus or ProjectStatus, optionally narrows by a text match,
 * orders newest AddTime first and cuts one page with MvcPager's ToPagedList. Every method follows
 * the same shape: success carries the list as the result data, while any exception is written to
 * the debug log and turned into a NoChanged result with no data. A query matching nothing still
 * returns Success with an empty page, so NoChanged signals only a caught exception. The methods
 * share only the ZCProjects source and Logger and need no call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.Model;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Site.Models;

namespace MeltaRo.P2P.Core.Services
{
    public abstract partial class ZCCoreService : CoreServiceBase, ICoreServiceBase, IZCCoreService
    {
        #region    获取项目列表
        /// <summary>
        /// With a search term, matches it against either the description or the name and applies no
        /// status filter, so projects of any ProjectStatus, including zero or below, can appear.
        /// Without a term, lists only projects whose ProjectStatus is above zero.
        /// </summary>
        public virtual OperationResult GetZCProjectsList(int pageIndex, int pagesize, string name)
        {
            try
            {
                // This empty list is always replaced by one of the branches; ToPagedList returns a
                // PagedList, which derives from List, so the assignment compiles.
                List<Data.Model.Zc.ZCProjects> limits = new List<Data.Model.Zc.ZCProjects>();
               // A null or empty name both mean no text filter.
               if (!string.IsNullOrEmpty(name))
                {
                   // ToPagedList takes a 1-based page index: pageIndex 3 with pagesize 10 skips
                   // the 20 newest matches and returns the next 10. Ordering comes before paging
                   // so each page is cut from a fixed sequence.
                   limits = ZCProjects.Where(m =>  m.ProjectDes.Contains(name)||m.ProjectName.Contains(name)).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
               else
               {
                   limits = ZCProjects.Where(m => m.ProjectStatus>0).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
               }
                return new OperationResult(OperationResultType.Success, "查询成功", limits);
            }
            catch (Exception e)
            {
                // The exception is swallowed here and control falls through to the NoChanged
                // result below.
                Logger.Debug("GetZCProjectsList" + e.ToString());
            }
            return new OperationResult(OperationResultType.NoChanged, "未查询到结果");
        }
        /// <summary>
        /// Unpaged overload: materialises every project of every status, newest first, in a single
        /// list.
        /// </summary>
        public virtual OperationResult GetZCProjectsList()
        {
            try
            {
                List<Data.Model.Zc.ZCProjects> limits = ZCProjects.OrderByDescending(s => s.AddTime).ToList();

                return new OperationResult(OperationResultType.Success, "查询成功", limits);
            }
            catch (Exception e)
            {
                Logger.Debug("GetZCProjectsList" + e.ToString());
            }
            return new OperationResult(OperationResultType.NoChanged, "未查询到结果");
        }
        #endregion

       #region   获取一审失败项目到列表
       /// <summary>
       /// Lists projects with ProjectCheckStatus 4. Here a name narrows by project name only,
       /// unlike the paged GetZCProjectsList, which also searches the description.
       /// </summary>
       public virtual OperationResult GetFirstCheckFailZCProjectsList(int pageIndex, int pagesize, string name)
       {
           try
           {
               List<Data.Model.Zc.ZCProjects> limits = new List<Data.Model.Zc.ZCProjects>();

               if (!string.IsNullOrEmpty(name))
               {
                   limits = ZCProjects.Where(m => m.ProjectCheckStatus == 4&&m.ProjectName.Contains(name)).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
               }
               else
               {
                   limits = ZCProjects.Where(m => m.ProjectCheckStatus == 4).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
               }
               return new OperationResult(OperationResultType.Success, "查询成功", limits);
           }
           catch (Exception e)
           {
               Logger.Debug("GetFirstCheckFailZCProjectsList" + e.ToString());
           }
           return new OperationResult(OperationResultType.NoChanged, "未查询到结果");
       }
       #endregion
        #region  获取待初审列表
       /// <summary>
       /// Same pattern as the method above, selecting ProjectCheckStatus 0.
       /// </summary>
       public virtual OperationResult GetNoFirstCheckZCProjectsList(int pageIndex, int pagesize, string name)
       {
           try
           {
               List<Data.Model.Zc.ZCProjects> limits = new List<Data.Model.Zc.ZCProjects>();

               if (!string.IsNullOrEmpty(name))
               {
                   limits = ZCProjects.Where(m => m.ProjectCheckStatus == 0 && m.ProjectName.Contains(name)).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
               }
               else
               {
                   limits = ZCProjects.Where(m => m.ProjectCheckStatus == 0).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
               }
               return new OperationResult(OperationResultType.Success, "查询成功", limits);
           }
           catch (Exception e)
           {
               Logger.Debug("GetNoFirstCheckZCProjectsList" + e.ToString());
           }
           return new OperationResult(OperationResultType.NoChanged, "未查询到结果");
       }
       #endregion
        #region 获取待复审列表
       /// <summary>
       /// Same pattern, selecting ProjectCheckStatus 2; the name filter is combined with the
       /// status, so a term never widens the set beyond that status.
       /// </summary>
       public virtual OperationResult GetNoTwoCheckZCProjectsList(int pageIndex, int pagesize, string name)
       {
           try
           {
               List<Data.Model.Zc.ZCProjects> list = new List<Data.Model.Zc.ZCProjects>();
               if (!string.IsNullOrEmpty(name))
               {
                   list = ZCProjects.Where(m => m.ProjectCheckStatus == 2 && m.ProjectName.Contains(name)).OrderByDescending(o => o.AddTime).ToPagedList(pageIndex, pagesize);
               }
               else
               {
                   list = ZCProjects.Where(m => m.ProjectCheckStatus == 2).OrderByDescending(o => o.AddTime).ToPagedList(pageIndex, pagesize);
               }
               return new OperationResult(OperationResultType.Success, "查询成功", list);
           }
           catch (Exception e)
           {
               Logger.Debug("GetNoTwoCheckProjectList:" + e.ToString());
           }

           return new OperationResult(OperationResultType.NoChanged, "未查询到结果");
       }
       #endregion
        #region  待终审列表
       /// <summary>
       /// Filters on ProjectStatus rather than ProjectCheckStatus, selecting value 4; the check
       /// status plays no part here.
       /// </summary>
       public virtual OperationResult GetManbiaoCheckZCProjectsList(int pageIndex, int pagesize, string name)
       {
            try
            {
                List<Data.Model.Zc.ZCProjects> limits = new List<Data.Model.Zc.ZCProjects>();
               if (!string.IsNullOrEmpty(name))
               {
                   limits =ZCProjects.Where(m => m.ProjectStatus == 4&&m.ProjectName.Contains(name)).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
               }
               else
               {
                   limits = ZCProjects.Where(m => m.ProjectStatus == 4).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
               }
                return new OperationResult(OperationResultType.Success, "查询成功", limits);
            }
            catch (Exception e)
            {
                Logger.Debug("GetZCProjectsList" + e.ToString());
            }
            return new OperationResult(OperationResultType.NoChanged, "未查询到结果");
       }
        #endregion 
        #region 获取终审失败列表
       /// <summary>
       /// Filters on ProjectStatus 5, with the same optional name match and newest-first paging as
       /// the method above.
       /// </summary>
       public virtual OperationResult GetManbiaoCheckFailZCProjectsList(int pageIndex, int pagesize, string name)
       {
           try
           {
               List<Data.Model.Zc.ZCProjects> limits = new List<Data.Model.Zc.ZCProjects>();
               if (!string.IsNullOrEmpty(name))
               {
                   limits = ZCProjects.Where(m => m.ProjectStatus == 5&&m.ProjectName.Contains(name)).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
               }
               else
               {
                   limits = ZCProjects.Where(m => m.ProjectStatus == 5).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
               }
               return new OperationResult(OperationResultType.Success, "查询成功", limits);
           }
           catch (Exception e)
           {
               Logger.Debug("GetManbiaoCheckFailList:" + e.ToString());
           }
           // Reached only after an exception, since every path through the try returns Success.
           return new OperationResult(OperationResultType.NoChanged, "未查询到结果");
       }
        #endregion
    }
}
