/*
 * Serves one part of the account-member service: it reads payment methods, bank accounts, paged
 * project tweets and paged red packets; it adds, updates and deletes project tweets; and it
 * changes user verification status, passwords and withdrawal review fields. Every method works
 * through a repository property or queryable on the class and wraps the outcome in an
 * OperationResult. Success means the repository reported a positive row count or a query finished.
 * Most methods catch exceptions, log them at Debug level and return an error result, but the two
 * paged queries return null instead, and the add, delete-by-id and status methods let exceptions
 * reach the caller. UpdateUsersStatu relies on GetUserPointRuleByRule and AddUserPointLog to award
 * points after a successful verification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Data.IServices.User;

using MeltaRo.P2P.Data.IServices.Messages;
using System.ComponentModel.Composition;

using Webdiyer.WebControls.Mvc;
using MyEnum = MeltaRo.P2P.Common.MyEnum;

namespace MeltaRo.P2P.Core.Services
{
    public abstract partial class AccountMemberCoreService : CoreServiceBase
    {
        #region 依赖注入
        /// <summary>
        /// Backing field for UserRedPacketRepository; it stays null until composition assigns the
        /// property.
        /// </summary>
        private IUserRedPacketRepository jc;

        /// <summary>
        /// MEF fills this property during composition, so UserRedPacket and GetUserRedPacketList
        /// can only be used after the container has satisfied the imports.
        /// </summary>
        [Import]
        protected IUserRedPacketRepository UserRedPacketRepository
        {
            get { return jc; }
            set { jc = value; }
        }

        /// <summary>
        /// Returns the repository's Entities as an IQueryable, so callers can add filters and
        /// paging that run in the data source rather than in memory.
        /// </summary>
        public IQueryable<UserRedPacket> UserRedPacket
        {
            get { return this.UserRedPacketRepository.Entities; }
        }
        #endregion

        #region 获取用户支付在线充值方式
        /// <summary>
        /// 获取用户支付在线充值方式
        /// </summary>
        /// <param name="way">充值类型，
        /// 1、在线充值，
        /// 2、线下充值，
        /// 3、其他充值方式 4提现方式
        /// </param>
        /// <returns> </returns>
        public virtual OperationResult GetUserPayOnlineList(int way, bool isEable = true)
        {
            try
            {
                // Filters on both the recharge way and the enabled flag, so disabled entries are
                // left out unless isEable is passed as false; the newest AddDate comes first, and
                // ToList runs the query inside the try so database errors reach the catch.
                var list = UserPays.Where(s => s.Way == way && s.IsEnbale == isEable).OrderByDescending(s => s.AddDate).ToList();

                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
            }
            catch (Exception ex)
            {
                // The exception detail goes only to the debug log; the caller gets a fixed error
                // message with no data.
                Logger.Debug("GetUserPayOnlineList:" + ex.ToString());
                return new OperationResult(OperationResultType.Error, "查询失败");
            }
        }
        #endregion

        #region 获取所有用户支付账户列表
        /// <summary>
        /// 获取所有用户支付账户列表
        /// </summary>
        /// <returns></returns>
        public virtual OperationResult GetAllUserBank()
        {
            try
            {
                // Loads every bank row with no filter or paging, so the result grows with the
                // table.
                var list = UserBanks.ToList();

                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAllUserBank:" + ex.ToString());
                return new OperationResult(OperationResultType.Error, "查询失败");
            }
        }
        #endregion

        #region 项目动态

        /// <summary>
        /// 获取项目动态分页信息
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页显示数量</param>
        /// <returns></returns>
        public OperationResult GetProjectTweetList(Expression<Func<ProjectTweet, bool>> where, int pageIndex, int pageSize)
        {
            // The caller's expression is applied inside the query. The list is sorted by AddTime
            // descending before ToPagedList, so each page is a stable newest-first slice; for
            // example, pageIndex 2 with pageSize 10 returns the 11th to 20th newest matching
            // tweets.
            try
            {
                //查询条件
                var queryable = ProjectTweetRepository.Entities.Where(where);

                //排序并返回结果
                var pageList = queryable.OrderByDescending(M => M.AddTime).ToPagedList(pageIndex, pageSize);

                return new OperationResult(OperationResultType.Success, "", pageList);
            }
            catch (Exception ex)
            {
                Logger.Debug("获取实体集合[GetProjectTweetList]:" + ex.ToString());
                // On failure this returns null, not an error OperationResult, so callers must
                // check for null before reading the result type.
                return null;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="id">要更新的实体Id</param>
        /// <param name="propertys">需要跟新的字段属性</param>
        /// <param name="isSave"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateProjectTweet(int id, List<UpdateProperty> propertys, bool isSave = true)
        {
            // Single throws when no tweet or more than one tweet has this id; that exception is
            // caught below and the caller gets the generic error result.
            try
            {
                //构造lamL表达式
                var entity = ProjectTweetRepository.Entities.Single(s => s.Id == id);

                if (entity != null)
                {
                    //设值
                    var entity2 = entity.SetValue(propertys);

                    //操作状态
                    int operateStatus = ProjectTweetRepository.Update(entity, isSave);

                    // The row count from Update decides between the success and failure messages.
                    if (operateStatus > 0)
                    {
                        return new OperationResult(OperationResultType.Success, "更新成功");
                    }
                    else
                    {
                        return new OperationResult(OperationResultType.Error, "更新失败");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateProjectTweet :" + ex.ToString());
            }
            // Reached only after an exception, so it carries the generic error description rather
            // than the update-failed text.
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// Saves the caller's model as given, with no lookup by id first, so every mapped value on
        /// the model is written.
        /// </summary>
        public virtual OperationResult UpdateProjectTweet(ProjectTweet model, bool isSave = true)
        {
            try
            {
                //操作状态
                int operateStatus = ProjectTweetRepository.Update(model, isSave);

                if (operateStatus > 0)
                {
                    return new OperationResult(OperationResultType.Success, "更新成功");
                }
                else
                {
                    return new OperationResult(OperationResultType.Error, "更新失败");
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateProjectTweet :" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 添加实体对象
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual OperationResult AddProjectTweet(ProjectTweet model, bool isSave = true)
        {
            // No try/catch here: an exception from Insert reaches the caller instead of becoming
            // an error result.
            int operateStatus = ProjectTweetRepository.Insert(model, isSave);

            if (operateStatus > 0)
            {
                return new OperationResult(OperationResultType.Success, "操作成功");
            }
            else
            {
                return new OperationResult(OperationResultType.Error, "操作失败");
            }
        }
        /// <summary>
        /// 根据Id删除实体对象
        /// </summary>
        /// <param name="id"></param>
        /// <param name="isSave">立即保存到数据库</param>
        /// <returns></returns>
        public virtual OperationResult DelProjectTweet(int id, bool isSave = true)
        {
            // Like the add method, this lets repository exceptions reach the caller; a count of
            // zero gives the failure message.
            int operateStatus = ProjectTweetRepository.Delete(id, isSave);

            if (operateStatus > 0)
            {
                return new OperationResult(OperationResultType.Success, "操作成功");
            }
            else
            {
                return new OperationResult(OperationResultType.Error, "操作失败");
            }
        }
        /// <summary>
        /// 删除实体对象
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="isSave"></param>
        /// <returns></returns>
        public virtual OperationResult DelProjectTweet(IEnumerable<int> ids, bool isSave = true)
        {
            // Any positive count is reported as success, even when fewer rows were deleted than
            // ids were passed.
            int operateStatus = ProjectTweetRepository.Delete(ids, isSave);

            if (operateStatus > 0)
            {
                return new OperationResult(OperationResultType.Success, "操作成功");
            }
            else
            {
                return new OperationResult(OperationResultType.Error, "操作失败");
            }
        }

        /// <summary>
        /// These DeleteProjectTweet overloads always save immediately and turn exceptions into the
        /// generic error result.
        /// </summary>
        public virtual OperationResult DeleteProjectTweet(ProjectTweet model, OperationInfo operation)
        {
            try
            {
                int operateStatus = ProjectTweetRepository.Delete(model, true);

                if (operateStatus > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("单个DeleteProjectTweet:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// Like the batch DelProjectTweet, any positive count counts as success.
        /// </summary>
        public virtual OperationResult DeleteProjectTweet(List<int> ids, OperationInfo operation)
        {
            try
            {
                int operateStatus = ProjectTweetRepository.Delete(ids, true);

                if (operateStatus > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("多个DeleteProjectTweet:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// Deletes by key with immediate save; a zero count or a caught exception both give the
        /// generic error.
        /// </summary>
        public virtual OperationResult DeleteProjectTweet(int id)
        {
            try
            {
                int operateStatus = ProjectTweetRepository.Delete(id, true);

                if (operateStatus > 0)
                {
                    return new OperationResult(OperationResultType.Success,
                                               OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("single DeleteProjectTweet:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        #endregion

        #region 添加用户操作日志

        /// <summary>
        /// 添加操作日志
        /// </summary>
        /// <param name="userPointLog"></param>
        /// <returns></returns>
        public virtual OperationResult AddUserPointLog(UserPointLog userPointLog)
        {
            //新增操作
            int i = UserPointLogRepository.Insert(userPointLog, true);

            // The insert is saved at once; the row count alone decides the result, and exceptions
            // are not caught.
            return i > 0 ? new OperationResult(OperationResultType.Success, "操作成功")
            : new OperationResult(OperationResultType.Error, "操作失败");
        }

        #endregion

        #region 通用操作方式
        #region 会员列表
        /// <summary>
        /// 会员列表，已验证，已通过验证
        /// </summary>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">显示数量</param>
        /// <returns></returns>
        public virtual OperationResult UsersCheckList(int pageIndex, int pageSize, string name, bool isRealName = false)
        {
            try
            {
                // In both branches this list is replaced by a single page from ToPagedList, sorted
                // newest CheckTime first.
                List<Users> lst = new List<Users>();
                //已完成实名认证审核
                if (isRealName)
                {



                    // The verified branch needs only IsRealName to match; the name filter is a
                    // substring match and is skipped when name is null or empty.
                    lst = !string.IsNullOrEmpty(name)
                             ? UsersRepository.Entities.Where(s => s.Name.Contains(name) && s.IsRealName == isRealName)
                                   .OrderByDescending(a => a.CheckTime)
                                   .ToPagedList(pageIndex, pageSize)
                             : UsersRepository.Entities.Where(s => s.IsRealName == isRealName)
                                   .OrderByDescending(a => a.CheckTime)
                                   .ToPagedList(pageIndex, pageSize);
                }
                else
                {

                    // The unverified branch also requires CompanyOrSingle to be set and StatusNum
                    // equal to 2, so users reset through UpdateUsersStatu with status 0 drop out
                    // of this list because their CompanyOrSingle is cleared.
                    lst = !string.IsNullOrEmpty(name)
                               ? UsersRepository.Entities.Where(
                                   s =>
                                   s.Name.Contains(name) && s.IsRealName == isRealName && s.CompanyOrSingle != null && s.StatusNum==2)
                                     .OrderByDescending(a => a.CheckTime)
                                     .ToPagedList(pageIndex, pageSize)
                               : UsersRepository.Entities.Where(s => s.IsRealName == isRealName && s.CompanyOrSingle != null && s.StatusNum == 2)
                                     .OrderByDescending(a => a.CheckTime)
                                     .ToPagedList(pageIndex, pageSize);

                }
                // The page itself is returned as the result data.
                return new OperationResult(OperationResultType.Success, "ok", lst);
            }
            catch (Exception ex)
            {
                Logger.Debug("UsersCheckList"+ex.ToString());
            }
            // Reached only after an exception, and returns null data with the error type.
            return new OperationResult(OperationResultType.Error, "error", null);
        }
        #endregion
        #region 修改会员状态
        /// <summary>
        /// 统一实名认证跟用户启用状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="status"></param>
        /// <param name="uId">操作人</param>
        /// <returns></returns>
        public virtual OperationResult UpdateUsersStatu(int id, int status, int uId)
        {
            var users = UsersRepository.GetByKey(id);
            bool isreal = false;
            MyEnum.UserStatusEnum statuChange = MyEnum.UserStatusEnum.Limit;
            // Status 0 maps to not verified with Normal status; any other value maps to verified
            // with Limit. For example, status 1 gives IsRealName true and Status Limit.
            if (status == 0)
            {
                statuChange = MyEnum.UserStatusEnum.Normal;
                isreal = false;
            }
            else
            {
                isreal = true;
                statuChange = MyEnum.UserStatusEnum.Limit;
            }

            //避免操作状态，开启或关闭
            if (users.IsRealName == isreal && statuChange == users.Status)
            {
                // When the user already has the target flag and status, nothing is written and no
                // points are awarded again, so repeated calls are harmless.
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            // Clearing CompanyOrSingle on reset removes the user from the unverified review list
            // in UsersCheckList.
            if (status == 0) users.CompanyOrSingle = null;
            users.IsRealName = status == 0 ? false : true;
            // CheckTime is the sort key in UsersCheckList, and CheckPeople records the operator
            // id.
            users.CheckTime = DateTime.Now;
            users.CheckPeople = uId;
            users.Status = status == 0 ? MyEnum.UserStatusEnum.Normal : MyEnum.UserStatusEnum.Limit;


            // Points are handled only after this first save succeeds; a zero count skips them and
            // returns an error.
            int i = UsersRepository.Update(users, true);
            if (i > 0)
            {
                //实名认证通过
                if (status == 1)
                {
                    //身份验证积分 
                    //获取规则
                    int point = GetUserPointRuleByRule(5).AppendData is int ? Convert.ToInt32(GetUserPointRuleByRule(5).AppendData) : 0;
                    // Only status 1 earns points, although other nonzero values also mark the user
                    // verified. The amount comes from rule 5 and is 0 unless AppendData is a boxed
                    // int. For example, UserPoint 100 and a rule Point of 20 log BeforePoint 100,
                    // ChangePoint 20 and EndPoint 120.
                    var userPointLog = new UserPointLog()
                    {
                        BeforePoint = Convert.ToInt32(users.UserPoint),
                        ChangePoint = point,
                        EndPoint = Convert.ToInt32(users.UserPoint + point),
                        Ext = "身份验证",
                        RuleType = 5,
                        UId = users.Id,
                        AddDate = DateTime.Now,
                        Id = Guid.NewGuid(),
                        IsDeleted = false
                    };
                    //插入积分操作日志
                    AddUserPointLog(userPointLog);
                    //增积分
                    users.UserPoint = users.UserPoint + point;
                    // This second save stores the increased UserPoint after the log row is
                    // inserted; its count is not checked, and success is returned either way.
                    UsersRepository.Update(users, true);

                }
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        #endregion
        #region 修改前台登录密码
        /// <summary>
        /// 修改前台登录密码
        /// </summary>
        /// <param name="users"></param>
        /// <returns></returns>
        public virtual OperationResult SetUserPassWord(Users user)
        {
            // The stored password and the supplied one are compared as plain values; when they are
            // equal, the method returns success without writing.
            var users = UsersRepository.GetByKey(user.Id);
            if (users.Password == user.Password) return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());

            // Only the password field is copied from the argument; all other stored user fields
            // are kept.
            users.Password = user.Password;
            int i = UsersRepository.Update(users, true);
            if (i > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        #endregion
        #region 修改用户提现状态
        /// <summary>
        /// 修改用户提现状态
        /// </summary>
        /// <param name="userWithdraw"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateUserWithdraw(UserWithdraw userWithdraw)
        {
            // Only the review fields are copied from the argument. DealTime is set to now and
            // IsEnbale to true whatever CheckStatus holds, and the other fields of the argument
            // are ignored.
            var model = UserWithdrawRepository.GetByKey(userWithdraw.Id);
            model.CheckStatus = userWithdraw.CheckStatus;
            model.DealTime = DateTime.Now;
            model.IsEnbale = true;
            model.AdminName = userWithdraw.AdminName;
            model.DealAdmin = userWithdraw.DealAdmin;
            int i = UserWithdrawRepository.Update(model, true);
            if (i > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        #endregion
        #endregion

        #region 用户积分规则
        /// <summary>
        ///根据积分规则查找
        /// </summary>
        /// <param name="rule"></param>
        /// <returns></returns>
        public OperationResult GetUserPointRuleByRule(int rule)
        {

            // Takes the first rule whose PointEnum matches and returns its Point as the result
            // data; when there is no match, the error result has no data, which UpdateUsersStatu
            // treats as 0 points.
            UserPointRule model = UserPointRule.FirstOrDefault(m => m.PointEnum == rule);
            if (model != null)
            {

                var userPointRule = model.Point;
                return new OperationResult(OperationResultType.Success, "操作成功", userPointRule);

            }
            return new OperationResult(OperationResultType.Error, "操作失败");
        }
        #endregion

        #region 用户红包
        /// <summary>
        /// 获取用户红包分页信息
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页显示数量</param>
        /// <returns></returns>
        public OperationResult GetUserRedPacketList(Expression<Func<UserRedPacket, bool>> where, int pageIndex, int pageSize)
        {
            // Follows the same pattern as GetProjectTweetList, but sorts by AddDate descending
            // before paging.
            try
            {
                //查询条件
                var queryable = UserRedPacketRepository.Entities.Where(where);

                //排序并返回结果
                var pageList = queryable.OrderByDescending(M => M.AddDate).ToPagedList(pageIndex, pageSize);

                return new OperationResult(OperationResultType.Success, "", pageList);
            }
            catch (Exception ex)
            {
                Logger.Debug("获取实体集合[GetUserRedPacketList]:" + ex.ToString());
                // As with project tweets, failure returns null rather than an error result.
                return null;
            }
        }
        #endregion
    }

}
