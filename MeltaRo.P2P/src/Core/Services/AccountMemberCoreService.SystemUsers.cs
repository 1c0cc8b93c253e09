/*
 * Provides administrator-side queries and changes for two administrator tables, two statistics
 * reports and two plain paged lists. Read methods build a LINQ query over the shared SystemUsers,
 * Administrators, Users, Tenders or Departments sequences, sort newest first, page the result with
 * ToPagedList and wrap it in an OperationResult; when an exception occurs they log it at debug
 * level and return a QueryNull result instead. Write methods call a repository and get back an
 * affected-row count. They then turn the caller's OperationInfo into an OperationLog, stamp the
 * time, category and a fixed role name, and choose a description by whether the count is above
 * zero. Finally they insert that log and return. DeleteSystemUser is the only write method wrapped
 * in try, so in every other write method exceptions from the repository or the log insert reach
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Common.MyEnum;
using MeltaRo.P2P.Data.IServices;
using System.ComponentModel.Composition;
using MeltaRo.P2P.Data.Model;
using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Data.IServices.Site;
using MeltaRo.P2P.Data.IServices.Financings;
using MeltaRo.P2P.Data.IServices.Investment;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Site.Models;

namespace MeltaRo.P2P.Core.Services
{
    /// <summary>
    /// 站内信
    /// </summary>
    public abstract partial class AccountMemberCoreService : CoreServiceBase, ICoreServiceBase, IAccountMemberCoreService
    {


        #region 管理员
        /// <summary>
        /// 获取管理员列表（分页）
        /// </summary>
        /// <param name="page">当前页码</param>
        /// <param name="pageSize">每页数量</param>
        /// <returns>会员列表</returns> 
        public OperationResult GetSystemUserList(int page, int pageSize, string name, int catalog)
        {
            // Any exception from building or paging the query is caught below, so callers only
            // ever see a Success or QueryNull result.
            try
            {
                List<SystemUser> users;

                #region 根据查询条件查询会员
                // The four branches pick which filters apply: a null or empty name skips the
                // login-name filter, and a catalog of 0 skips the category filter. For example,
                // name "li" with catalog 0 takes the third branch and returns users of any
                // category whose LoginName contains "li".
                if (string.IsNullOrEmpty(name) && catalog == 0)
                {
                    // Sorting by AddDate descending happens before paging, so page boundaries
                    // follow one fixed order and the newest users land on the first page.
                    users = SystemUsers.OrderByDescending(u => u.AddDate).ToPagedList<SystemUser>(page, pageSize);
                }
                else if (string.IsNullOrEmpty(name) && catalog != 0)
                {
                    users = SystemUsers
                        .Where(u => u.AdminCategoryNum == catalog)
                        .OrderByDescending(u => u.AddDate)
                        .ToPagedList<SystemUser>(page, pageSize);
                }
                else if (!string.IsNullOrEmpty(name) && catalog == 0)
                {
                    users = SystemUsers
                       .Where(u => u.LoginName.Contains(name))
                       .OrderByDescending(u => u.AddDate)
                       .ToPagedList<SystemUser>(page, pageSize);
                }
                else
                {
                    // Both filters apply here: the login name must contain the text and
                    // AdminCategoryNum must equal catalog exactly.
                    users = SystemUsers
                     .Where(u => u.LoginName.Contains(name))
                        .Where(u => u.AdminCategoryNum == catalog)
                        .OrderByDescending(u => u.AddDate)
                        .ToPagedList<SystemUser>(page, pageSize);
                }
                #endregion



                // The paged list travels to the caller as the result's data payload.
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), users);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so control falls through to the QueryNull
                // return.
                Logger.Debug("GetSystemUserList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull);
        }

        /// <summary>
        /// 根据id获取管理员
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult GetSystemUserById(Guid id)
        {
            try
            {
                // Single throws when no row has this id, or when more than one does; the catch
                // below turns either case into a QueryNull result.
                SystemUser AdminSingle = SystemUsers.Where(c => c.Id == id).Single();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), AdminSingle);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetSystemUserById:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull);
        }

        /// <summary>
        /// 删除系统用户
        /// </summary>
        /// <param name="id">用户id</param>
        /// <returns>无返回数据</returns>
        public OperationResult DeleteSystemUser(Guid id, OperationInfo operation)
        {

            try
            {
                // The entity is looked up by primary key and handed straight to Delete, with no
                // separate check for a missing record.
                SystemUser systemUser = SystemUserRepository.GetByKey(id);
                // The returned count decides the outcome; a value above zero is taken as a
                // successful delete.
                int result = SystemUserRepository.Delete(systemUser, true);

                #region 记录日志
                // The log entry starts as a copy of the caller's operation details, and the fields
                // below are then filled in over it.
                OperationLog log = operation.ConvertToEntity<OperationLog>();
                log.AddDate = DateTime.Now;
                log.CategoryNum = (int)OperationLogEnum.InsertDeposit;
                log.Category = OperationLogEnum.InsertDeposit;
                log.RoleName = "无";
                // A log row is inserted on both branches, so a failed attempt is recorded too.
                if (result > 0)
                {
                    log.Description = "添加会员";
                    LogRepository.Insert(log, true);
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
                else
                {
                    log.Description = "添加会员失败";
                    
                    LogRepository.Insert(log, true);
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.Debug("DeleteSystemUser:" + ex.ToString());
            }
            // Reached when the affected count is zero or less, or after an exception; both cases
            // give UpdateFailed.
            return new OperationResult(OperationResultType.UpdateFailed);

           
        }





        /// <summary>
        /// 添加管理员
        /// </summary>
        /// <param name="users"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public OperationResult InsertSystemUser(SystemUser systemUser, OperationInfo operation)
        {


            // No try surrounds this call, so an exception from the insert goes straight to the
            // caller and no log is written.
            int result = SystemUserRepository.Insert(systemUser, true);

            #region 记录日志
            OperationLog log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = (int)OperationLogEnum.InsertDeposit;
            log.Category = OperationLogEnum.InsertDeposit;
            log.RoleName = "无";
            if (result > 0)
            {
                log.Description = "添加会员";
                LogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                log.Description = "添加会员失败";
                LogRepository.Insert(log, true);
            }
            #endregion

            // Reached only when the insert affected no rows; the failure log has already been
            // inserted at this point.
            return new OperationResult(OperationResultType.UpdateFailed);
        }

        #endregion

        #region 管理员列表
        /// <summary>
        /// 管理员列表（分页）
        /// </summary>
        /// <param name="page">当前页码</param>
        /// <param name="pageSize">每页数量</param>
        /// <returns>会员列表</returns> 
        public OperationResult GetAdminstratorUserList(int page, int pageSize, string name)
        {
            try
            {
                List<Administrators> users;

                #region 根据查询条件查询会员
                // A null or empty name returns all administrators; any other value keeps only rows
                // whose LoginName contains it as a substring.
                if (string.IsNullOrEmpty(name))
                {
                    users = Administrators.OrderByDescending(u => u.AddDate).ToPagedList<Administrators>(page, pageSize);
                }
                else
                {
                    users = Administrators
                        .Where(u => u.LoginName.Contains(name))
                        .OrderByDescending(u => u.AddDate)
                        .ToPagedList<Administrators>(page, pageSize);
                }
                #endregion

                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), users);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAdminstratorUserList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull);
        }

        /// <summary>
        /// 根据id查询管理员
        /// </summary>
        /// <param name="id">id</param>
        /// <returns></returns>
        public OperationResult GetAdminstratorById(int id)
        {
            try
            {
                // Single throws for a missing or duplicated id, and the catch turns that into a
                // QueryNull result.
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription()
                    , Administrators.Where(s => s.Id == id).Single());
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAdminstratorById:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull);
        }


        /// <summary>
        /// 更新管理员信息
        /// </summary>
        /// <param name="banks">银行卡生实体</param>
        /// <returns></returns>
        public OperationResult UpdateAdminstratorById(Administrators newAdmins, OperationInfo operation)
        {


            // Rows are matched by the incoming entity's Id and newAdmins is supplied as their new
            // value; the int returned is checked below as an affected-row count.
            int result = Operator<Administrators>.Instance[AdministratorRespository].Update(s => s.Id == newAdmins.Id, s => newAdmins);

            #region 记录日志
            OperationLog log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = (int)OperationLogEnum.UpdateAvarter;
            log.Category = OperationLogEnum.UpdateAvarter;
            log.RoleName = "无";
            // Whether or not the update succeeds, a log row is written before the method returns.
            if (result > 0)
            {
                log.Description = "UserAdminstratorById成功";
                LogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                log.Description = "UserAdminstratorById失败";
                LogRepository.Insert(log, true);
            }
            #endregion

            return new OperationResult(OperationResultType.UpdateFailed);
        }

        /// <summary>
        /// 删除管理员一条记录
        /// </summary>
        /// <param name="id">id</param>
        /// <returns></returns>
        public OperationResult DeleteAdminstratorById(int id, OperationInfo operation)
        {


            // Rows whose Id equals id are deleted by predicate, and the count decides which log
            // description is used.
            int result = Operator<Administrators>.Instance[AdministratorRespository].Delete(a => a.Id == id);

            #region 记录日志
            OperationLog log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = (int)OperationLogEnum.UpdateAvarter;
            log.Category = OperationLogEnum.UpdateAvarter;
            log.RoleName = "无";
            if (result > 0)
            {
                log.Description = "DeleteAdminstratorById成功";
                LogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                log.Description = "DeleteAdminstratorById失败";
                LogRepository.Insert(log, true);
            }
            #endregion

            return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
        }

        /// <summary>
        /// 批量删除管理员
        /// </summary>
        /// <param name="idList">id列表</param>
        /// <returns></returns>
        public OperationResult DelManyAdminstratorById(int[] idList, OperationInfo operation)
        {
            // Each id gets its own delete and its own log row, so mixed outcomes are recorded per
            // id. For example, ids [3, 7] where only 3 exists produce one success log and one
            // failure log.
            foreach (var id in idList)
            {
                int result = Operator<Administrators>.Instance[AdministratorRespository].Delete(a => a.Id == id);

                #region 记录日志
                // A fresh OperationLog is built on each pass because each one is inserted as a
                // separate row.
                OperationLog log = operation.ConvertToEntity<OperationLog>();
                log.AddDate = DateTime.Now;
                log.CategoryNum = (int)OperationLogEnum.UpdateAvarter;
                log.Category = OperationLogEnum.UpdateAvarter;
                log.RoleName = "无";
                if (result > 0)
                {
                    log.Description = "DeleteAdminstratorById成功";
                    LogRepository.Insert(log, true);
                }
                else
                {
                    log.Description = "DeleteAdminstratorById失败";
                    LogRepository.Insert(log, true);
                }
                #endregion
            }
            // The per-id results do not change this return value; an empty array performs no
            // deletes, writes no logs and still returns Success.
            return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
        }
        #endregion


        #region 财务统计
        /// <summary>
        /// 获取域名数量统计
        /// </summary>
        /// <returns>域名数量统计</returns>
        public OperationResult GetDomainNumCount(DateTime stime, DateTime etime)
        {
            try
            {
                DomainNumCount DomainNumCountSingle = new DomainNumCount();

                // Users added strictly between stime and etime (both ends excluded) are grouped by
                // UserIP, and the number of groups is counted. For example, three users from IPs
                // A, A and B give 2.
                int normalDomainUserNum = Users.Where(u => u.AddDate > stime && u.AddDate < etime).GroupBy(u => u.UserIP).Count();  //正常域名数量（趋势数量）
                // The same grouping applies, but only to banned users whose BannedReasonNum is -1.
                // These users are a subset of the first count's users, so this figure never
                // exceeds normalDomainUserNum.
                int abnormalDomainUserNum = Users.Where(u => u.AddDate > stime && u.AddDate < etime  && (u.BannedReasonNum == -1 && u.IsBanned == true)).GroupBy(u => u.UserIP).Count();  //非正常域名数量(异常域名数量)

                DomainNumCountSingle.NormalDomainUserNum = normalDomainUserNum;
                DomainNumCountSingle.AbnormalDomainUserNum = abnormalDomainUserNum;

                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), DomainNumCountSingle);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetDomainNumCount:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.Success.ToDescription());
        }

        #endregion
        /// <summary>
        /// 根据日期获取个监控数据报表
        /// </summary>
        /// <param name="stime">开始时间</param>
        /// <param name="etime">结束时间</param>
        /// <returns>返回监控数据报表信息</returns>
        public OperationResult GetOperatingReportByDate(DateTime stime, DateTime etime)
        {
            try
            {
                MonitoringReport MonitoringReportSingle = new MonitoringReport();


                // Each figure counts every matching row from stime up to etime, with etime exclusive.
                // For example, three users who last logged in within the range give 3, even if two
                // share an IP.
                int VisitorSum = Math.Abs(Users.Where(u => u.LastLoginDate >= stime && u.LastLoginDate < etime).Select(u => u.UserIP).Count());////访问人数=总的ip数量-最后一次登录的时间
                // Counts users whose RegisterDate falls in the range, with stime included and
                // etime excluded.
                int RegisterUserSum = Math.Abs(Users.Where(u => u.RegisterDate >= stime && u.RegisterDate < etime).Count()); //注册人数
                // Counts tender rows rather than distinct users: only rows with the Nomal status
                // and an AddDate in range are counted, so one user with two such tenders adds 2.
                int InvestUserSum = Math.Abs(Tenders.Where(u => u.Status == (int)InvestmentTendersStatus.Nomal && u.AddDate >= stime && u.AddDate < etime).Count());   ////投资人数统计
                
                MonitoringReportSingle.VisitorsSum = VisitorSum;
                MonitoringReportSingle.RegisterUserSum = RegisterUserSum;
                MonitoringReportSingle.InvestUserSum = InvestUserSum;

                // The three counts go back together in one MonitoringReport payload.
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), MonitoringReportSingle);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAdminstratorById:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull);
        }
        /// <summary>
        /// 合作网站列表查询
        /// </summary>
        /// <param name="page">页码</param>
        /// <param name="pagesize">每页数据量</param>
        /// <returns>实体数据信息</returns>
        public OperationResult GetOperatingUserList(int page, int pagesize, string name)
        {

            try
            {


                // Every Administrators row is sorted by AddDate, newest first, and only the
                // requested page is returned.
                List<Administrators> account = Administrators.OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), account);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetBorrowUsersList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull);
        }

        /// <summary>
        /// 合作网站列表查询
        /// </summary>
        /// <param name="page">页码</param>
        /// <param name="pagesize">每页数据量</param>
        /// <returns>实体数据信息</returns>
        public OperationResult GetDepartmentList(int page, int pagesize, string name)
        {

            try
            {


                // Departments are sorted by CreateTime, newest first, before paging.
                List<Departments> account = Departments.OrderByDescending(s => s.CreateTime).ToPagedList(page, pagesize);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), account);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetDepartmentList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull);
        }

    }
}
