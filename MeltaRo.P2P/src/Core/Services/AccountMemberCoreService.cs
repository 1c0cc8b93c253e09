/*
 * Exposes account-member data for a peer-to-peer platform as one abstract partial service.
 * Repositories arrive through MEF property injection, and read-only IQueryable properties hand out
 * each repository's entity set for callers to filter. The query methods take a caller-built
 * predicate, run it against those sets and wrap the outcome in an OperationResult. On failure they
 * log at debug level and return an error or empty-query result, so callers branch on the result
 * type rather than catching exceptions.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using MeltaRo.P2P.Data.Model;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Data.IServices;
using MeltaRo.P2P.Core.IServices;
using System.Collections.Generic;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Data.IServices.User;
using MeltaRo.P2P.Data.IServices.Admin;
using MeltaRo.P2P.Data.IServices.Messages;
using MeltaRo.P2P.Site.Models;


namespace MeltaRo.P2P.Core.Services
{
    /// <summary>
    /// 用户核心服务
    /// </summary>
    public abstract partial class AccountMemberCoreService : CoreServiceBase, ICoreServiceBase, IAccountMemberCoreService
    {
        #region 属性
        /// <summary>
        /// Each repository is filled by MEF composition through these [Import] properties. Until
        /// the container composes this instance they stay null, and any member that reaches one
        /// throws NullReferenceException.
        /// </summary>
        [Import]
        protected IChangeAssetsLogRepository ChangeAssetsLogRepository { get; set; }
        [Import]
        protected ILoginLogRepository LoginLogRepository { get; set; }

        [Import]
        protected IUserInfoRepository UserInfoRepository { get; set; }
        [Import]
        protected IUserLevelRepository UserLevelRepository { get; set; }
        [Import]
        protected IUsersRepository UsersRepository { get; set; }

        [Import]
        protected IUserPayRepository UserPayRepository { get; set; }
        [Import]
        protected IUserWithdrawRepository UserWithdrawRepository { get; set; }
        [Import]
        protected IUserBankRepository UserBankRepository { get; set; }
        [Import]
        protected IUserPointRepository UserPointRepository { get; set; }
        [Import]
        protected IUserPointRuleRepository UserPointRuleRepository { get; set; }
        [Import]
        protected IUserPointLogRepository UserPointLogRepository { get; set; }

        [Import]
        protected IOperationLogRepository OperationLogRepository { get; set; }
        [Import]
        protected IProjectTweetRepository ProjectTweetRepository { get; set; }
        [Import]
        protected IAwardRepository AwardRepository { get; set; }
        [Import]
        protected ILuckyRecordRepository LuckyRecordRepository { get; set; }
        [Import]
        protected IActivityRepository ActivityRepository { get; set; }
        [Import]
        protected IActivityRegistrationRepository ActivityRegistrationRepository { get; set; }

        /// <summary>
        /// Every property below returns its repository's Entities without filtering. The query is
        /// deferred, so nothing hits the store until the caller enumerates it or counts it.
        /// </summary>
        public IQueryable<ChangeAssetsLog> ChangeAssetsLogs
        {
            get { return ChangeAssetsLogRepository.Entities; }
        }

        public IQueryable<LoginLog> LoginLogs
        {
            get { return LoginLogRepository.Entities; }
        }

        public IQueryable<UserInfo> UserInfos
        {
            get { return UserInfoRepository.Entities; }
        }
        public IQueryable<UserLevel> UserLevels
        {
            get { return UserLevelRepository.Entities; }
        }
        public IQueryable<Users> Members
        {
            get { return UsersRepository.Entities; }
        }
        public IQueryable<UserWithdraw> UserWithdraws
        {
            get { return UserWithdrawRepository.Entities; }
        }
        public IQueryable<UserPay> UserPays
        {
            get { return UserPayRepository.Entities; }
        }
        public IQueryable<UserBank> UserBanks
        {
            get { return UserBankRepository.Entities; }
        }
        public IQueryable<UserPoint> UserPoints
        {
            get { return UserPointRepository.Entities; }
        }
        public IQueryable<UserPointRule> UserPointRule
        {
            get { return UserPointRuleRepository.Entities; }
        }
        public IQueryable<UserPointLog> UserPointLogs
        {
            get { return UserPointLogRepository.Entities; }
        }

        public IQueryable<ProjectTweet> ProjectTweets
        {
            get { return ProjectTweetRepository.Entities; }
        }
        public IQueryable<Award> Award
        {
            get { return AwardRepository.Entities; }
        }
        public IQueryable<LuckyRecord> LuckyRecord
        {
            get { return LuckyRecordRepository.Entities; }
        }
        public IQueryable<Activity> Activitie
        {
            get { return ActivityRepository.Entities; }
        }
        public IQueryable<ActivityRegistration> ActivityRegistration
        {
            get { return ActivityRegistrationRepository.Entities; }
        }
        #endregion
        #region 会员（UserInfo）
        /// <summary>
        /// 获取用户数
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public int GetUserCount(Expression<Func<Users, bool>> where)
        {
            // Projecting to Id before Count keeps the translated query narrow, and Count is what
            // executes it. A null predicate makes Where throw, and that exception is not caught
            // here.
            return UsersRepository.Entities.Where(where).Select(n => n.Id).Count();
        }
        #endregion
        #region 用户资金变动记录（ChangeAssetsLog）
        /// <summary>
        /// 根据Key获取用户资金变动记录
        /// </summary>
        /// <param name="key">主键</param>
        /// <returns>操作结果对象</returns>
        public virtual OperationResult GetChangeAssetsLogById(Guid key)
        {
            // A missing key and a failed lookup both end in the same Error result, so a caller
            // cannot tell "not found" from "query failed".
            try
            {
                var changeAssetsLog = ChangeAssetsLogRepository.GetByKey(key);
                // When GetByKey returns null, control falls past the try block to the Error return
                // below.
                if (changeAssetsLog != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(),changeAssetsLog);
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged and then swallowed, and the caller gets the generic
                // Error result.
                Logger.Debug("GetChangeAssetsLogById:"+ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
 
        #endregion

        public string GetUserIDByName(string userName)
        {
            var model = UsersRepository.Entities.Where(M => M.Name == userName).Select(M => new { Id = M.Id }).SingleOrDefault();
            // SingleOrDefault yields null when no user has this name, and null is then returned;
            // two users with the same name make SingleOrDefault throw
            // InvalidOperationException, which is not caught here.
            return model == null ? null : model.Id.ToString();
        }
        /// <summary>
        /// Pages are 1-based. With pageIndex 3 and pageSize 20, Skip(40) and Take(20) return rows
        /// 41 to 60 of the filtered, date-sorted set.
        /// </summary>
        public OperationResult GetChangeAssetsLogPageDate(Expression<Func<ChangeAssetsLog, bool>> where, int pageIndex, int pageSize, out int Total)
        {
            try
            {
                List<ChangeAssetsLog> ProductModel = new List<ChangeAssetsLog>();
                // Total counts every matching row, not just the current page, and it runs as its
                // own query. If rows change between the count and the page fetch, the two can
                // disagree.
                Total = ChangeAssetsLogs.Where(where).Count();
                // Sorting by AddDate descending puts the newest entries first. It also gives
                // Skip/Take a fixed order, so consecutive pages do not overlap or shuffle.
                ProductModel = ChangeAssetsLogs.Where(where).OrderByDescending(s => s.AddDate).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
                // A page with no rows still returns Success, carrying an empty list.
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), ProductModel);
            }
            catch(Exception ex)
            {
                // Total is an out parameter, so it must be assigned on every path. The catch sets
                // it to 0 before falling through to the QueryNull result.
                Total = 0; 
                Logger.Debug("GetInvestmentList:" + ex.ToString());
            }
            // This line is reached only after an exception, so here QueryNull means the query
            // failed, not that it matched nothing.
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }
        /// <summary>
        /// Follows the same count-then-page pattern as the assets log query, applied to
        /// point-change log entries. It is newest first by AddDate, with 1-based pageIndex.
        /// </summary>
        public OperationResult GetPointLogDate(Expression<Func<UserPointLog, bool>> where, int pageIndex, int pageSize, out int Total)
        {
            try
            {
                List<UserPointLog> ProductModel = new List<UserPointLog>();
                Total = UserPointLogs.Where(where).Count();
                // The Count and the page are separate round trips over the same predicate, so the
                // predicate is translated twice.
                ProductModel = UserPointLogs.Where(where).OrderByDescending(s => s.AddDate).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), ProductModel);
            }
            catch (Exception ex)
            {
                // Total is reset to 0 on failure, so a caller reading it after a QueryNull result
                // sees no rows.
                Total = 0;
                Logger.Debug("GetInvestmentList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }
        /// <summary>
        /// Applies the same paging to user point records, counting all matches and then returning
        /// one page ordered by AddDate.
        /// </summary>
        public OperationResult GetPointDate(Expression<Func<UserPoint, bool>> where, int pageIndex, int pageSize, out int Total)
        {
            try
            {
                List<UserPoint> ProductModel = new List<UserPoint>();
                Total = UserPoints.Where(where).Count();
                // With pageSize 10 and pageIndex 1, Skip(0) and Take(10) return the ten newest
                // matching records.
                ProductModel = UserPoints.Where(where).OrderByDescending(s => s.AddDate).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), ProductModel);
            }
            catch (Exception ex)
            {
                // Total is set to 0 here, and the QueryNull result below carries no data.
                Total = 0;
                Logger.Debug("GetInvestmentList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }
    }
}
