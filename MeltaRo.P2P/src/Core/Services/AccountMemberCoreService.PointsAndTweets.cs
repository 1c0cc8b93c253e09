/*
 * Partial service methods for deleting user bank records, reading and adding user points, paging
 * point logs, looking up point rules, and querying, inserting and updating project tweets. Most
 * methods wrap repository or query calls in try/catch, log the exception at debug level and return
 * an OperationResult with a failure type, so callers see a result code rather than an exception.
 * AddUserPoint either raises an existing point row or creates one, then reads the saved row back
 * to write a log entry with before and after values. Tweet insert and update record an
 * OperationLog entry on both success and failure, and the id-based update loads the tweet, applies
 * property changes and delegates to the entity-based update.
 */
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.IServices.Admin;
using MeltaRo.P2P.Data.IServices.User;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.User;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Common.MyEnum;
using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Core.Services
{
    /// <summary>
    /// 前台请求账户平台服务（如账户信息查询、投标、债权转移）
    /// </summary>
    public abstract partial class AccountMemberCoreService : CoreServiceBase, IAccountMemberCoreService
    {
        #region 删除UserBank
        /// <summary>
        /// Succeeds only when the repository reports more than zero affected rows; zero deletions,
        /// such as from an empty id list, and any thrown exception both end in UserBankUpdateFail.
        /// </summary>
        public virtual OperationResult DeleteUserBank(List<int> ids, OperationInfo operation)
        {
            try
            {
                var member = UserBankRepository.Delete(ids, true);
                if (member > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("多个DeleteUserBank:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.UserBankUpdateFail, OperationResultType.UserBankUpdateFail.ToDescription());
        }

        /// <summary>
        /// The filter matches on both Id and UserId, so a row is removed only when it belongs to
        /// Uid; a mismatch deletes nothing and returns UserBankUpdateFail.
        /// </summary>
        public virtual OperationResult DeleteUserBank(int Id, int Uid, OperationInfo operation)
        {
            try
            {
                var member = UserBankRepository.Delete(m => m.Id == Id && m.UserId == Uid, true);
                if (member > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("多个DeleteUserBank:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.UserBankUpdateFail, OperationResultType.UserBankUpdateFail.ToDescription());
        }
        #endregion

        #region 查询UserID

        public virtual OperationResult getuserpoint(int uid)
        {
            try
            {
                // SingleOrDefault throws if a user has more than one point row; that exception is
                // caught and produces the same NoChanged result as having no row.
                var result = UserPoints.Where(s => s.UId == uid).SingleOrDefault();
                if (result != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("getuserpoint" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoChanged, OperationResultType.NoChanged.ToDescription());
        }

        #endregion

        #region 添加UserPoint

        /// <summary>
        /// propertys[0] must hold the point delta as a value convertible to int; an empty list
        /// throws, is caught below, and yields NoChanged.
        /// </summary>
        public virtual OperationResult AddUserPoint(int uid, List<UpdateProperty> propertys, UserPointLog pointrule)
        {
            try
            {
                var result = UserPoints.Count(s => s.UId == uid);
                // The delta is captured here because propertys[0].Value is overwritten with the
                // new total in the update branch, and the log entry still needs the original
                // delta.
                int providePoint = Convert.ToInt32(propertys[0].Value);
                int returns = 0;
                #region 当前用户的积分表是否存在
                if (result != 0)
                {
                    //存在 则更新积分表
                    var point = UserPoints.Single(s => s.UId == uid);
                    // Turns the delta into an absolute total before SetValue applies it, e.g. a
                    // stored 100 with delta 20 writes 120; this also changes the caller's
                    // propertys list.
                    propertys[0].Value = Convert.ToInt32(propertys[0].Value) + point.Point;
                    var pointa = point.SetValue(propertys);
                    returns = UserPointRepository.Update(pointa, true);
                }

                else
                {
                    //不存在情况下
                    UserPoint pointadd = new UserPoint();
                    pointadd.UId = uid;
                    // A user with no row starts from zero, so the delta itself becomes the stored
                    // point total.
                    pointadd.Point = Convert.ToInt32(propertys[0].Value);
                    returns = UserPointRepository.Insert(pointadd, true);
                }
                #endregion
                if (returns > 0)
                {
                    try
                    {
                        // The saved row is read again so the log reflects the stored value in both
                        // branches.
                        var point = UserPoints.Single(s => s.UId == uid);
                        pointrule.Id = CombHelper.NewComb();
                        // Before is derived as total minus delta: 120 - 20 = 100 for an update,
                        // and 20 - 20 = 0 for a newly created row.
                        pointrule.BeforePoint = point.Point - providePoint;
                        pointrule.EndPoint = point.Point;
                        int itype = UserPointLogRepository.Insert(pointrule, true);
                        // Success is returned once the log insert call completes without throwing,
                        // whatever count it returns.
                        return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "成功");
                    }
                    catch (Exception ex)
                    {
                        // If writing the log fails, the point change already saved stays in place
                        // while the method falls through to NoChanged.
                        Logger.Debug("getuserpoint" + ex.ToString());
                    }


                }

            }
            catch (Exception ex)
            {
                Logger.Debug("getuserpoint" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoChanged, OperationResultType.NoChanged.ToDescription());


        }

        #endregion



        #region 查询积分日志

        public virtual OperationResult GetUserPointLogs(int pageindex, int pagesize, int uid)
        {
            try
            {
                PagedList<UserPointLog> result;
                // Filters to one user and orders newest first by AddDate before paging, so page
                // contents depend on that ordering.
                result = UserPointLogs.Where(s => s.UId == uid).OrderByDescending(s => s.AddDate).ToPagedList(pageindex, pagesize);
                if (result != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserPointLogs" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoChanged, OperationResultType.NoChanged.ToDescription());
        }

        #endregion


        #region 获取积分规则表

        /// <summary>
        /// 根据积分枚举类型
        /// </summary>
        public virtual OperationResult GetUserPonitRoleByUserId(int type)
        {
            try
            {
                // Looks up the rule by point type, not by user; more than one rule for a type
                // throws, is caught, and returns NoChanged like a missing rule.
                var result = UserPointRule.Where(s => s.PointEnum == type).SingleOrDefault();

                if (result != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserPonitRoleByUserId" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoChanged, OperationResultType.NoChanged.ToDescription());
        }


        #endregion

        #region 查询ProjectTweet



        public virtual OperationResult GetProjectTweetById(int key)
        {
            try
            {
                // A key with no matching tweet returns NoChanged rather than an error.
                var result = ProjectTweetRepository.GetByKey(key);
                if (result != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetProjectTweetById:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoChanged, OperationResultType.NoChanged.ToDescription());
        }

        public virtual OperationResult GetProjectTweetList()
        {
            try
            {
                List<MeltaRo.P2P.Data.Model.User.ProjectTweet> result = new List<MeltaRo.P2P.Data.Model.User.ProjectTweet>();
                // Returns every tweet unpaged, highest Id first; the empty list created above is
                // discarded.
                result = ProjectTweets.OrderByDescending(s => s.Id).ToList();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetProjectTweetList:" + ex.ToString());
            }
            // Query failures return Error with null data, unlike the lookup methods that return
            // NoChanged.
            return new OperationResult(OperationResultType.Error, "查询失败", null);

        }


        public virtual OperationResult GetProjectTweetListByUserId(int page, int pagesize, int userid)
        {
            try
            {
                List<MeltaRo.P2P.Data.Model.User.ProjectTweet> result = new List<MeltaRo.P2P.Data.Model.User.ProjectTweet>();
                // Only tweets sent by the given user are paged, newest Id first.
                result = ProjectTweets.Where(s => s.FromUserId == userid).OrderByDescending(s => s.Id).ToPagedList(page, pagesize);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetProjectTweetList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败", null);


        }

        public virtual OperationResult GetProjectTweetList(int page, int pagesize, string name)
        {
            try
            {
                List<MeltaRo.P2P.Data.Model.User.ProjectTweet> result = new List<MeltaRo.P2P.Data.Model.User.ProjectTweet>();
                // A null or empty search string pages all tweets; otherwise SendContent must
                // contain the text as a substring.
                if (string.IsNullOrEmpty(name))
                {
                    result = ProjectTweets.OrderByDescending(s => s.Id).ToPagedList(page, pagesize);
                }
                else
                {
                    result = ProjectTweets.Where(s => s.SendContent.Contains(name)).OrderByDescending(s => s.Id).ToPagedList(page, pagesize);
                }

                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetProjectTweetList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败", null);

        }
        #endregion
        #region 插入ProjectTweet

        /// <summary>
        /// There is no try/catch here, so an exception from either repository insert reaches the
        /// caller and no result is returned.
        /// </summary>
        public virtual OperationResult InsertProjectTweet(ProjectTweet model, OperationInfo operation)
        {
            var result = ProjectTweetRepository.Insert(model, true);
            //加入操作日志
            OperationLog log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = (int)OperationLogEnum.InsertProjectTweet;
            log.Category = OperationLogEnum.InsertProjectTweet;
            log.RoleName = "无";
            // A log entry is written whether the insert succeeded or not, only the description
            // differs.
            if (result > 0)
            {
                log.Description = "插入InsertProjectTweet成功";
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                log.Description = "插入InsertProjectTweet失败";
                OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.ProjectTweetChangeFail, OperationResultType.ProjectTweetChangeFail.ToDescription());
            }
        }

        #endregion
        #region 更新ProjectTweet
        /// <summary>
        /// Unlike the insert, RoleName is left as the converted OperationInfo supplies it.
        /// </summary>
        public virtual OperationResult UpdateProjectTweet(ProjectTweet model, OperationInfo operation)
        {
            try
            {
                var result = ProjectTweetRepository.Update(model, true);
                //加入操作日志
                OperationLog log = operation.ConvertToEntity<OperationLog>();
                log.AddDate = DateTime.Now;
                log.CategoryNum = (int)OperationLogEnum.UpdateProjectTweet;
                log.Category = OperationLogEnum.UpdateProjectTweet;
                // A failed update still records a log entry and then falls through to
                // ProjectTweetChangeFail.
                if (result > 0)
                {
                    log.Description = "更新UpdateProjectTweet成功";
                    OperationLogRepository.Insert(log, true);
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
                else
                {
                    log.Description = "更新UpdatProjectTweet失败";
                    OperationLogRepository.Insert(log, true);
                }
            }
            catch (Exception ex)
            {
                // An exception from the update or the log insert ends here, in which case no log
                // entry may have been written.
                Logger.Debug("更新UpdatProjectTweet失败:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ProjectTweetChangeFail, OperationResultType.ProjectTweetChangeFail.ToDescription());
        }
        #endregion

        #region 更新 ProjectTweet
        public virtual OperationResult UpdateProjectTweet(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            try
            {
                // Single throws when no tweet has this id; that exception is caught below and
                // becomes ProjectTweetChangeFail.
                var model = ProjectTweets.Single(s => s.Id == id);
                if (model != null)
                {
                    var result = model.SetValue(propertys);
                    // Delegating to the entity overload reuses its logging and result handling, so
                    // both update paths record the same log category.
                    return UpdateProjectTweet(result, operation);
                }


            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateProjectTweet:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ProjectTweetChangeFail, OperationResultType.ProjectTweetChangeFail.ToDescription());
        }

        #endregion


    }
}
