/*
 * Builds paged lists of ZCProjects records for different stages. Each method filters on one
 * ProjectStatus or ProjectCheckStatus value, most of them also on Category 0, and optionally on a
 * substring of ProjectName. Each sorts newest AddTime first and slices one page with ToPagedList.
 * A query result, even an empty one, is wrapped as Success with the list as data. Only an
 * exception gives the NoChanger result, after it is logged at Debug level, so callers cannot tell
 * a failed query from one with nothing to report except by the result type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.IServices;
using MeltaRo.P2P.Data.Model;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Data.Model.Zc;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.Services
{
    public abstract partial class ZCCoreService : CoreServiceBase, ICoreServiceBase, IZCCoreService
    {
        #region 查询失败的众筹项目列表

        /// <summary>
        /// Returns page pageIndex, of pagesize rows, of records whose ProjectStatus is -2 and
        /// Category is 0. Sorting comes before paging, so each page is a stable slice of the
        /// newest-first order.
        /// </summary>
        public virtual OperationResult GetFailZCProjectList(int pageIndex, int pagesize, string name)
        {
            try
            {
                // This empty list is always overwritten by one of the two branches below. It only
                // gives the variable a value before the branch runs.
                List<ZCProjects> list = new List<ZCProjects>();
                // A null or empty name drops the name filter, so every row with the status is
                // listed. Otherwise Contains keeps rows whose ProjectName includes name anywhere;
                // for example, "ab" matches "cabd".
                if (!string.IsNullOrEmpty(name))
                {
                    list = ZCProjects.Where(m => m.ProjectStatus == -2 && m.Category == 0 && m.ProjectName.Contains(name)).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                else
                {
                    list = ZCProjects.Where(m => m.ProjectStatus == -2 && m.Category == 0).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                // An empty page still reaches this line and reports Success with a zero-length
                // list.
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                // The exception is not rethrown. After logging, control falls through to the
                // NoChanger return below.
                Logger.Debug("GetFailZCProjectList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoChanger, "未查询到结果");
        }
        #endregion

        #region 查询众筹的众筹项目列表

        /// <summary>
        /// Same shape as the method above, but it selects ProjectStatus 2 with Category 0.
        /// </summary>
        public virtual OperationResult GetZCProjectingList(int pageIndex, int pagesize, string name)
        {
            try
            {
                List<ZCProjects> list = new List<ZCProjects>();
                if (!string.IsNullOrEmpty(name))
                {
                    list = ZCProjects.Where(m => m.ProjectStatus == 2 && m.Category == 0 && m.ProjectName.Contains(name)).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                else
                {
                    list = ZCProjects.Where(m => m.ProjectStatus == 2 && m.Category == 0).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetZCProjectingList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoChanger, "未查询到结果");
        }
        #endregion

        #region 查询已投标的项目列表

        public virtual OperationResult GetZCProjectedList(int pageIndex, int pagesize, string name)
        {
            try
            {
                List<ZCProjects> list = new List<ZCProjects>();
                if (!string.IsNullOrEmpty(name))
                {
                    // The >= 4 test takes every status from 4 upward. A Category 0 record with
                    // status 5 therefore also appears in GetZCProjectList's status-5 results.
                    list = ZCProjects.Where(m => m.ProjectStatus >= 4 && m.Category == 0 && m.ProjectName.Contains(name)).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                else
                {
                    list = ZCProjects.Where(m => m.ProjectStatus >= 4 && m.Category == 0).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetZCProjectedList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoChanger, "未查询到结果");
        }
        #endregion

        #region 查询审核通过的项目列表

        public virtual OperationResult GetZCProjectList(int pageIndex, int pagesize, string name)
        {
            try
            {
                List<ZCProjects> list = new List<ZCProjects>();
                if (!string.IsNullOrEmpty(name))
                {
                    // Unlike the other paged queries, this one has no Category test, so records of
                    // any Category with status 5 are returned.
                    list = ZCProjects.Where(m => m.ProjectStatus == 5 && m.ProjectName.Contains(name)).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                else
                {
                    list = ZCProjects.Where(m => m.ProjectStatus == 5).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetZCProjectList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoChanger, "未查询到结果");
        }
        #endregion

        #region 查询预发布的项目列表

        public virtual OperationResult GetPreZCProjectList(int pageIndex, int pagesize, string name)
        {
            try
            {
                List<ZCProjects> list = new List<ZCProjects>();
                if (!string.IsNullOrEmpty(name))
                {
                    // Selects ProjectStatus 3 with Category 0. Otherwise it pages and filters like
                    // the other methods.
                    list = ZCProjects.Where(m => m.ProjectStatus == 3 && m.Category == 0 && m.ProjectName.Contains(name)).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                else
                {
                    list = ZCProjects.Where(m => m.ProjectStatus == 3 && m.Category == 0).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetPreProjectList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoChanger, "未查询到结果");
        }
        #endregion

        /// <summary>
        /// Overload that takes any status value and pages nothing. ToList loads every matching row,
        /// with no name or Category filter, in newest-first order.
        /// </summary>
        public virtual OperationResult GetZCProjectList(int projectStatus)
        {
            try
            {
                var list = ZCProjects.Where(m => m.ProjectStatus == projectStatus).OrderByDescending(s => s.AddTime).ToList();
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                // Logs under the same label as GetPreZCProjectList. Entries from the two methods
                // are told apart only by the stack trace that ex.ToString() includes.
                Logger.Debug("GetPreProjectList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoChanger, "未查询到结果");
        }

        #region 查询审核未通过的项目列表

        /// <summary>
        /// 查询审核未通过的项目列表
        /// </summary>
        public virtual OperationResult GetCheckEndZCProjectList(int pageIndex, int pagesize, string name)
        {
            try
            {
                List<ZCProjects> list = new List<ZCProjects>();
                if (!string.IsNullOrEmpty(name))
                {
                    // Filters on ProjectCheckStatus rather than ProjectStatus and has no Category
                    // test. A row is listed whatever its ProjectStatus, as long as its check
                    // status is 3.
                    list = ZCProjects.Where(m => m.ProjectCheckStatus == 3 && m.ProjectName.Contains(name)).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                else
                {
                    list = ZCProjects.Where(m => m.ProjectCheckStatus == 3).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                // The log label here differs from the method name, so search logs by this string
                // when tracing failures of this query.
                Logger.Debug("GetNoCheckZCProjectsList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoChanger, "未查询到结果");
        }
        #endregion
    }
}
