/*
 * Wraps lookups over booking records, credit records, crowdfunding projects and bonus records in
 * OperationResult objects so callers get a status, a message and the data together. Single-record
 * lookups return Success with the entity when one is found and QueryNull when it is not. List
 * queries sort newest first by AddTime and either page the result with ToPagedList or return it
 * whole. Most list methods catch any exception, write it to Logger at debug level under the
 * method's label, and then return QueryNull with null data instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.IServices.Zc;
using MeltaRo.P2P.Data.Model.Zc;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.Services
{
    public abstract partial class ZCCoreService : CoreServiceBase, ICoreServiceBase, IZCCoreService
    {
        #region 项目预约表
        /// <summary>
        /// 根据id获取预约对象信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual OperationResult GetBookProjectById(int id)
        {
            // A missing key gives QueryNull with null data, so callers must check the result type
            // before casting the data to a booking record.
            var model = BookProjectRepository.GetByKey(id);
            if (model != null)
                return new OperationResult(OperationResultType.Success, "操作成功", model);
            else
                return new OperationResult(OperationResultType.QueryNull, "操作失败", null);
        }
        /// <summary>
        /// 根据项目id获取预约或者支持的总计
        /// </summary>
        /// <param name="Pid"></param>
        /// <returns></returns>
        public virtual int GetCountNum(int Pid, bool Hot = true)
        {
            // Only rows for this project whose IsBook equals Hot are summed, so Hot = true totals
            // bookings and false totals the other kind. For example, BookNum values 2, 5 and null
            // add up to 7, because the null is skipped.
            var sumnum = BookProjectRepository.Entities.Where(n => n.ProjectId == Pid && n.IsBook == Hot).Sum(n => n.BookNum);
            // The sum can come back without a value, for example when no rows match under a query
            // provider that returns null for an empty SUM. The method turns that case into 0.
            if (!sumnum.HasValue)
                return 0;
            return sumnum.Value;
        }
        #endregion

        #region 授信
        /// <summary>
        /// Saves a credit record whether it is new or already exists, and reports only whether the
        /// repository call changed anything.
        /// </summary>
        public virtual OperationResult InsertCredential(Credential model)
        {
            int result = 0;
            // A positive Id is treated as an existing record to update. An Id of zero or below is
            // treated as a new record to insert.
            if (model.Id > 0)
            {
                result = CredentialRepository.Update(model, true);
            }
            else
            {
                result = CredentialRepository.Insert(model, true);
            }
            // A result of zero or less from either call is reported as QueryNull. The response
            // does not say whether the save was an insert or an update.
            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// 根据项目id获取对应授信信息
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public virtual OperationResult GetCredentialByProjectId(int projectId)
        {
            // Reads through the Credential query rather than CredentialRepository. If several
            // records share the project id, only the first one returned is used.
            var model = Credential.FirstOrDefault(m => m.ProjectID == projectId);
            if (model != null)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), model);
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }
        #endregion

        #region 众筹项目详情
        /// <summary>
        /// Returns one page of projects with the given status, newest first. A query failure is
        /// logged and becomes QueryNull, so callers cannot tell an error from an empty page.
        /// </summary>
        public virtual OperationResult GetProjectByStatus(int pageIndex, int pagesize,int status)
        {
            var list=new List<ZCProjects>();
            try
            {
                // The list created above is replaced here, so its empty starting value is never
                // returned.
                list = ZCProjects.Where(m => m.ProjectStatus == status).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch(Exception ex)
            {
                Logger.Debug("GetProjectByStatus"+ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, "未查询到结果", null);
        }
        /// <summary>
        /// 根据项目id获取对应众筹信息
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public virtual OperationResult GetProjectDetailById(int pid)
        {
            // Returns the project whose Id matches pid, or QueryNull when none exists.
            var model = ZCProjects.FirstOrDefault(m =>m.Id == pid);
            if (model != null)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), model);
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }
        /// <summary>
        /// Looks up the admin-role row for a user. Unlike the other methods here, this one is not
        /// virtual.
        /// </summary>
        public OperationResult GetUserRoleName(int id)
        {
            try
            {
                // When no row matches, model is null but the method still returns Success. Only an
                // exception leads to the QueryNull return below.
                var model = UserAdminRole.Where(m => m.UserId == id).FirstOrDefault();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), model);
            }
            catch(Exception ex)
            {
                Logger.Debug("GetUserRoleName" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription(), null);
        }

        /// <summary>
        /// 根据条件检索查询
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual OperationResult GetZCProjectsList(int pageIndex, int pagesize, string name,int preheatStatus=3,int preheatedStatus=4)
        {
            // With the default arguments, only projects whose ProjectStatus is 3 or 4 are listed.
            // Callers can pass other values to choose two different statuses.
            var list = new List<ZCProjects>();
            try
            {
                // A null or empty name skips the name filter and lists every project in the two
                // statuses. Otherwise, for example, name "abc" matches any ProjectName containing
                // "abc".
                if (!string.IsNullOrEmpty(name))
                {
                    //根据名称模糊查询
                    list = ZCProjects.Where(m => m.ProjectName.Contains(name) && (m.ProjectStatus == preheatStatus || m.ProjectStatus == preheatedStatus)).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                else
                {
                    list = ZCProjects.Where(m => (m.ProjectStatus == preheatStatus || m.ProjectStatus == preheatedStatus)).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetZCProjectsList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, "未查询到结果", null);
        }
        /// <summary>
        /// 根据条件检索查询
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual OperationResult GetZCProjectsList(int pageIndex, int pagesize, string name, List<int> statusList)
        {
            // This overload accepts any set of statuses instead of exactly two. An empty
            // statusList matches no projects.
            List<ZCProjects> list;
            try
            {
                // Without a name, only the status filter applies. With a name, a project matches
                // when either ProjectName or WaterNum contains the text, and its status is in
                // statusList.
                if (string.IsNullOrEmpty(name))
                    list = ZCProjects.Where(m => statusList.Contains(m.ProjectStatus)).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                else //根据名称，和水单号模糊查询
                    list = ZCProjects.Where(m => (m.ProjectName.Contains(name) || m.WaterNum.Contains(name)) && statusList.Contains(m.ProjectStatus)).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);

                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetZCProjectsList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, "未查询到结果", null);
        }
        #endregion

        #region 红包
        /// <summary>
        /// 根据条件检索查询
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual OperationResult GetBonusList(int pageIndex, int pagesize, string name)
        {
            // Lists bonus records page by page. A non-empty name is matched as a substring of
            // Periods.
            var list = new List<Bonus>();
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    list = Bonus.Where(m => (m.Periods.Contains(name))).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                else
                {
                    // With no name, every bonus record is paged, newest first.
                    list = Bonus.OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                }
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetBonusList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, "未查询到结果", null);
        }
        /// <summary>
        /// 根据项目ID返回红包列表
        /// </summary>
        /// <param name="pId"></param>
        /// <returns></returns>
        public virtual OperationResult GetBonusListByProjectId(int pId)
        {
            List<Bonus> list;
            try
            {
                // All bonuses for the project are loaded without paging, so the result size grows
                // with the project's bonus count.
                list = Bonus.Where(m => m.ProjectId == pId).OrderByDescending(s => s.AddTime).ToList();
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetBonusListByProjectId" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, "未查询到结果", null);
        }
        /// <summary>
        /// 根据红包明细ID返回明细列表（显示"倒计时结束--已过期"）
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual OperationResult GetBonusDetailListByBonusId(int id, int pageIndex, int pagesize)
        {
            // The id is compared with BonusNum, not with the detail record's own key, so the
            // result is every detail belonging to one bonus.
            PagedList<BonusDetail> list;
            try
            {
                // Paging is applied after sorting by AddTime in descending order, so page 1 holds
                // the newest details.
                list = BonusDetail.Where(m => m.BonusNum == id).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetBonusList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, "未查询到结果", null);
        }

        /// <summary>
        /// 根据红包明细ID返回明细列表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual OperationResult GetBonusDetailListByBonusId(int id)
        {
            List<BonusDetail> list;
            try
            {
                // This overload loads every matching detail with no paging, sorted the same way as
                // the paged version.
                list = BonusDetail.Where(m => m.BonusNum == id).OrderByDescending(s => s.AddTime).ToList();
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetBonusList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, "未查询到结果", null);
        }
        #endregion

    }
}
