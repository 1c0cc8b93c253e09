/*
 * Admin operations for awards, lucky-draw winner records, activities and their registrations,
 * users filtered by a source string, user red packets per project, and user point rules. Each
 * method makes one repository or query call and wraps the outcome in an OperationResult. Every
 * method except the two red packet lookups catches any exception, logs it at debug level under its
 * own name, and falls through to a generic ExecutedFailed result, so callers never see the
 * exception itself. Writes count as successful when the repository returns a count above zero.
 * Lookups need a non-null entity, while list queries succeed even when nothing matches.
 */
namespace MeltaRo.P2P.Core.Services
{
    using MeltaRo.P2P.Common;
    using MeltaRo.P2P.Core.IServices;
    using MeltaRo.P2P.Data.IServices.User;
    using MeltaRo.P2P.Data.Model.User;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;
    using System.Linq.Expressions;
    using Webdiyer.WebControls.Mvc;
    using MeltaRo.P2P.Common.Extensions;

    public abstract partial class AccountMemberCoreService : CoreServiceBase, ICoreServiceBase, IAccountMemberCoreService
    {
        /// <summary>
        /// Read once, when the type is first initialised, from the IsIpAuth app setting, with false
        /// passed as the fallback for CastTo. Being static, one value is shared by every instance,
        /// and changes to the config after that first read are not picked up.
        /// </summary>
        protected static bool IsIpAuth = ObjectExtensions.CastTo<bool>(ConfigurationManager.AppSettings["IsIpAuth"], false);

        /// <summary>
        /// 修改奖品
        /// </summary>
        /// <param name="award"></param>
        /// <returns></returns>
        public OperationResult UpadteAward(Award award)
        {
            try
            {
                // The repository returns an affected-row count. Zero rows skips the success branch
                // without logging, so the caller gets the same failure message as when an
                // exception is thrown.
                var result = AwardRepository.Update(award);
                if (result > 0)
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
            }
            catch (Exception exp)
            {
                // The exception is swallowed here and only written at debug level, so nothing
                // reaches the caller but the ExecutedFailed result below.
                Logger.Debug("UpadteAward:" + exp.ToString());
            }
            return new OperationResult(OperationResultType.ExecutedFailed, "修改失败");
        }

        /// <summary>
        /// 删除奖品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult DeleteAward(int id)
        {
            try
            {
                // A delete that matches no row returns 0 and ends in the generic failure result
                // below.
                var result = AwardRepository.Delete(id);
                if (result > 0)
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
            }
            catch (Exception exp)
            {
                Logger.Debug("DeleteAward:" + exp.ToString());
            }
            return new OperationResult(OperationResultType.ExecutedFailed, "删除失败");
        }

        /// <summary>
        /// 幸运用户
        /// </summary>
        /// <returns></returns>
        public OperationResult GetLuckyRecordList(int pageIndex, int pageSize, string name)
        {
            try
            {
                var list = new List<LuckyRecord>();
                // An empty or null name means no filter. The filter runs before ordering and
                // paging, so the page boundaries count only matching records.
                if (!string.IsNullOrEmpty(name))
                {
                    // Newest WinningTime comes first. ToPagedList then takes one page; with
                    // 1-based pages, pageIndex 2 and pageSize 10 gives matches 11 to 20.
                    list = LuckyRecordRepository.Entities.Where(s => s.UserName.Contains(name)).OrderByDescending(a => a.WinningTime).ToPagedList(pageIndex, pageSize);
                }
                else
                {
                    list = LuckyRecordRepository.Entities.OrderByDescending(a => a.WinningTime).ToPagedList(pageIndex, pageSize);
                }

                // Returned as success even when the page is empty, for example when pageIndex is
                // past the last page.
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
            }
            catch (Exception exp)
            {
                Logger.Debug("GetLuckyRecordList:" + exp.ToString());
            }
            return new OperationResult(OperationResultType.ExecutedFailed, "查询失败");
        }

        /// <summary>
        /// 幸运用户
        /// </summary>
        /// <returns></returns>
        public OperationResult GetLuckyRecordById(int id)
        {
            try
            {
                var luckyRecord = LuckyRecordRepository.GetByKey(id);
                // When no record has this key, GetByKey gives null and the method falls through to
                // the failure result without logging anything.
                if (luckyRecord != null)
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), luckyRecord);
            }
            catch (Exception exp)
            {
                Logger.Debug("GetLuckyRecordById:" + exp.ToString());
            }
            return new OperationResult(OperationResultType.ExecutedFailed, "查询失败");
        }

        /// <summary>
        /// 更新幸运用户晒单状态
        /// </summary>
        /// <param name="luckyRecord"></param>
        /// <returns></returns>
        public OperationResult UpdateLuckyRecord(LuckyRecord luckyRecord)
        {
            try
            {
                // Used to store a changed record. The whole entity is passed to Update, and
                // success depends only on a non-zero row count.
                var result = LuckyRecordRepository.Update(luckyRecord);
                if (result > 0)
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
            }
            catch (Exception exp)
            {
                Logger.Debug("UpdateLuckyRecord:" + exp.ToString());
            }
            return new OperationResult(OperationResultType.ExecutedFailed, "修改失败");
        }

        /// <summary>
        /// 删除幸运用户
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult DeleteLuckyRecord(int id)
        {
            try
            {
                var result = LuckyRecordRepository.Delete(id);
                if (result > 0)
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
            }
            catch (Exception exp)
            {
                Logger.Debug("DeleteLuckyRecord:" + exp.ToString());
            }
            return new OperationResult(OperationResultType.ExecutedFailed, "删除失败");
        }

        /// <summary>
        /// 活动
        /// </summary>
        public OperationResult GetActivityList(int pageIndex, int pageSize, string name)
        {
            try
            {
                List<Activity> list;
                // Same pattern as the lucky-record list, but matching on ActivityName and ordering
                // newest AddTime first.
                if (!string.IsNullOrEmpty(name))
                {
                    list = ActivityRepository.Entities.Where(s => s.ActivityName.Contains(name)).OrderByDescending(a => a.AddTime).ToPagedList(pageIndex, pageSize);
                }
                else
                {
                    list = ActivityRepository.Entities.OrderByDescending(a => a.AddTime).ToPagedList(pageIndex, pageSize);
                }

                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
            }
            catch (Exception exp)
            {
                Logger.Debug("GetActivityList:" + exp.ToString());
            }
            return new OperationResult(OperationResultType.ExecutedFailed, "查询失败");
        }

        /// <summary>
        /// 添加活动
        /// </summary>
        /// <returns></returns>
        public OperationResult AddActivity(Activity activity)
        {
            try
            {
                // Insert returns a count like Update does, and that count, not the new entity, is
                // what goes back as the result data.
                var result = ActivityRepository.Insert(activity);
                if (result > 0)
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
            }
            catch (Exception exp)
            {
                Logger.Debug("AddActivity:" + exp.ToString());
            }
            return new OperationResult(OperationResultType.ExecutedFailed, "添加失败");
        }

        /// <summary>
        /// 修改活动
        /// </summary>
        /// <param name="activity"></param>
        /// <returns></returns>
        public OperationResult UpadteActivity(Activity activity)
        {
            try
            {
                var result = ActivityRepository.Update(activity);
                if (result > 0)
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
            }
            catch (Exception exp)
            {
                Logger.Debug("UpadteActivity:" + exp.ToString());
            }
            return new OperationResult(OperationResultType.ExecutedFailed, "修改失败");
        }

        /// <summary>
        /// 根据Id获取活动
        /// </summary>
        /// <returns></returns>
        public OperationResult GetActivityById(int id)
        {
            try
            {
                // A missing id gives null and so the failure result, not an empty success.
                var activity = ActivityRepository.GetByKey(id);
                if (activity != null)
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), activity);
            }
            catch (Exception exp)
            {
                Logger.Debug("GetActivityById:" + exp.ToString());
            }
            return new OperationResult(OperationResultType.ExecutedFailed, "查询失败");
        }

        /// <summary>
        /// 删除活动
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult DeleteActivity(int id)
        {
            try
            {
                // Only a non-zero delete count is success; an unknown id yields the generic
                // failure message.
                var result = ActivityRepository.Delete(id);
                if (result > 0)
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
            }
            catch (Exception exp)
            {
                Logger.Debug("DeleteActivity:" + exp.ToString());
            }
            return new OperationResult(OperationResultType.ExecutedFailed, "删除失败");
        }

        /// <summary>
        /// 获取活动报名列表
        /// </summary>
        /// <returns></returns>
        public OperationResult GetActivityRegistrationList(int pageIndex, int pageSize, int id)
        {
            try
            {
                // Only registrations whose ActivityId equals id are returned, newest AddTime first
                // and one page at a time. An unknown activity id produces an empty page that is
                // still reported as success.
                var list = ActivityRegistrationRepository.Entities.Where(m => m.ActivityId == id).OrderByDescending(a => a.AddTime).ToPagedList(pageIndex, pageSize);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
            }
            catch (Exception exp)
            {
                Logger.Debug("GetActivityRegistrationList:" + exp.ToString());
            }
            return new OperationResult(OperationResultType.ExecutedFailed, "查询失败");
        }


        public virtual OperationResult GetUserRedPacketByProjectId(int projectId)
        {

            // There is no try/catch here, so any query exception goes straight to the caller. The
            // whole match set is loaded before counting.
            var ls = UserRedPacket.Where(m => m.ProjectsId == projectId).ToList();
            // An empty list gives ExecutedFailed, so for callers failure also means no red packets
            // exist for this project.
            if (ls.Count > 0)
            {
                return new OperationResult(OperationResultType.Success, "操作成功", ls);
            }

            return new OperationResult(OperationResultType.ExecutedFailed, "操作失败");
        }
        public virtual OperationResult GetUserRedPacketByBookProjectId(int id)
        {
            // Same as the lookup above but keyed on BookProjectId. An empty list is likewise
            // reported as failure rather than as an empty success.
            var ls = UserRedPacket.Where(m => m.BookProjectId == id).ToList();
            if (ls.Count > 0)
            {
                return new OperationResult(OperationResultType.Success, "操作成功", ls);
            }

            return new OperationResult(OperationResultType.ExecutedFailed, "操作失败");
        }
        /// <summary>
        /// 根据用户账号，获取渠道
        /// </summary>
        /// <param name="source"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual OperationResult GetUserList(string source, string name = "")
        {
            var List = new List<Users>();
            try
            {
                // The source filter always applies, and name only narrows it further with AND. No
                // paging is done, so every matching user is loaded, newest AddDate first.
                if (String.IsNullOrEmpty(name))
                {
                    List = UsersRepository.Entities.Where(m => m.Source.Contains(source)).OrderByDescending(a => a.AddDate).ToList();
                }
                else
                {
                    // Both filters are substring matches, so a source of "ab" also matches a
                    // stored source of "xaby".
                    List = UsersRepository.Entities.Where(m => m.Source.Contains(source) && m.Name.Contains(name)).OrderByDescending(a => a.AddDate).ToList();
                }
                return new OperationResult(OperationResultType.Success, "ok", List);
            }
            catch (Exception exp)
            {
                Logger.Debug("GetUserList" + exp.ToString());
            }
            return new OperationResult(OperationResultType.ExecutedFailed, "error");

        }


        public virtual OperationResult GetUserListByUserIdList(List<int> userIdlist)
        {
            //查询 用户列表 在用户列表中的用户
            try
            {
                // Returns the users whose Id appears in userIdlist, newest AddDate first;
                // duplicate ids in the list do not repeat users. An empty list gives an empty
                // result that is still reported as success.
                var List = UsersRepository.Entities.Where(m => userIdlist.Contains(m.Id)).OrderByDescending(a => a.AddDate).ToList();
                return new OperationResult(OperationResultType.Success, "ok", List);
            }
            catch (Exception exp)
            {
                // This logs under the same GetUserList prefix as the method above, so log lines
                // from the two methods share one label.
                Logger.Debug("GetUserList" + exp.ToString());
            }
            return new OperationResult(OperationResultType.ExecutedFailed, "error");

        }
        #region 用户积分

        /// <summary>
        /// 获取用户积分规则列表
        /// </summary>
        /// <returns></returns>
        public virtual OperationResult GetUserPointRuleList()
        {
            try
            {
                // All rules are loaded with no filter and no ordering, so their order is whatever
                // the store returns.
                var List = UserPointRuleRepository.Entities.ToList();
                return new OperationResult(OperationResultType.Success, "查询成功", List);
            }
            catch (Exception exp)
            {
                Logger.Debug("GetUserPointRuleList" + exp.ToString());
            }
            return new OperationResult(OperationResultType.ExecutedFailed, "error");
        }

        /// <summary>
        /// 根据积分规则Id获取积分规则
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual OperationResult GetUserPointRuleById(int id)
        {
            try
            {
                // No null check is made, so an unknown id still comes back as Success with null
                // data. Callers must test the data themselves.
                var result = UserPointRuleRepository.GetByKey(id);
                return new OperationResult(OperationResultType.Success, "查询成功", result);
            }
            catch (Exception exp)
            {
                Logger.Debug("GetUserPointRuleById" + exp.ToString());
            }
            return new OperationResult(OperationResultType.ExecutedFailed, "error");
        }

        /// <summary>
        /// 更新奖励规则
        /// </summary>
        /// <param name="model"></param>
        public virtual OperationResult UpdateUserPointRule(UserPointRule model)
        {
            try
            {
                // The update count is not checked, so a zero-row update is also reported as
                // Success, with 0 as the result data.
                var result = UserPointRuleRepository.Update(model);
                return new OperationResult(OperationResultType.Success, "查询成功", result);
            }
            catch (Exception exp)
            {
                // Only a thrown exception leads to the ExecutedFailed result below.
                Logger.Debug("UpdateUserPointRule" + exp.ToString());
            }
            return new OperationResult(OperationResultType.ExecutedFailed, "error");
        }
        #endregion
    }



}
