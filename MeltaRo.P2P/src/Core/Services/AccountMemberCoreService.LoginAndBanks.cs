/*
 * Handles member sign-in and a user's bank cards for the account core service. Login looks up a
 * user by name or mobile number, compares an MD5 hash of the submitted password, and writes one
 * login log row for each lookup that completes. The bank-card methods page or list records from
 * UserBanks, newest first, with an optional bank-name keyword. The insert and update methods write
 * the card through UserBankRepository and then record an operation log whatever the outcome. The
 * update that takes a property list loads the card by id and hands it to the model overload, so
 * both update paths share one logging step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.IServices.User;
using MeltaRo.P2P.Data.IServices.Admin;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.MyEnum;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Common.Extensions;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.Services
{
    /// <summary>
    /// 账号核心服务
    /// </summary>
    public abstract partial class AccountMemberCoreService : CoreServiceBase, IAccountMemberCoreService
    {
        #region 登录操作

        /// <summary>
        /// 会员登录
        /// </summary>
        /// <param name="users"></param>
        /// <param name="operetion"></param>
        /// <returns></returns>
        public virtual OperationResult Member(Users users, OperationInfo operetion)
        {
            PublicHelper.CheckArgument(users, "model");
            LoginLog log = operetion.ConvertToEntity<LoginLog>();
            // The log starts as an internal-exception entry, so the Error result returned after
            // the catch carries this description when a failure happens before a status is set.
            log.Description = LoginStatusEnum.InternalExceptionOccured.ToDescription();
            log.Type = (int)LoginTypeEnum.MemberLogin;
            try
            {
                log.AddDate = DateTime.Now;
                // The submitted name may match either the account name or the mobile number.
                // SingleOrDefault throws if more than one user matches, for example when one
                // user's name equals another user's mobile. That exception lands in the catch
                // without inserting a log.
                Users UserValue = UsersRepository.Entities.SingleOrDefault(m => m.Name == users.Name || m.Mobile == users.Name);
                if (UserValue == null)
                {
                    log.Account = users.Name;
                    // No user exists, so the log stores the typed account text with user id 0.
                    log.Use_Id = 0;
                    log.Description = LoginStatusEnum.UserNotExists.ToDescription();
                    log.ReturnResult = (int)LoginStatusEnum.UserNotExists;
                    LoginLogRepository.Insert(log);
                    return new OperationResult(OperationResultType.QueryNull, "指定账号的用户不存在。");
                }
                else
                {
                    log.Account = UserValue.Name;
                    log.Use_Id = UserValue.Id;
                    // The stored password is compared with the 32-character MD5 of the submitted
                    // password, so the stored value must be that hash.
                    if (UserValue.Password != users.Password.StringToMD5(32))
                    {
                        log.Description = LoginStatusEnum.PasswordIncorrect.ToDescription();
                        log.ReturnResult = (int)LoginStatusEnum.PasswordIncorrect;
                        LoginLogRepository.Insert(log);
                        return new OperationResult(OperationResultType.LoginError, log.Description);
                    }
                    else
                    {
                        log.Description = LoginStatusEnum.LoginSuccess.ToDescription();
                        log.ReturnResult = (int)LoginStatusEnum.LoginSuccess;
                        LoginLogRepository.Insert(log);
                        // Only the success result carries the loaded user entity. The failure
                        // results carry no user, and the Error result carries the submitted model.
                        return new OperationResult(OperationResultType.Success, log.Description, UserValue);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged at debug level, and control falls through to the
                // generic Error result below.
                Logger.Debug("Member 网站前端用户登陆错误:" + ex);
            }
            return new OperationResult(OperationResultType.Error, log.Description, users);
        }
        /// <summary>
        /// 查询前台已有的用户信息
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual OperationResult GetMemberByUserName(string name)
        {
            // Only the account name is matched here, not the mobile number. The result reports
            // whether the user exists but does not carry the user.
            Users user = UsersRepository.Entities.SingleOrDefault(m => m.Name == name);
            if (user == null)
                return new OperationResult(OperationResultType.QueryNull, "指定账号的用户不存在。");
            return new OperationResult(OperationResultType.Success, "用户查询成功。");
        }
        #endregion

        #region 用户银行卡
        /// <summary>
        /// 查询用户银行卡的操作
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual OperationResult GetUserBanks(int pageIndex, int pageSize, string name)
        {
            return new OperationResult(OperationResultType.Error, "error");
        }

        public virtual OperationResult GetUserBankById(int key)
        {
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// 查询账号是否重复
        /// </summary>
        /// <param name="userBankNum">账号/参数</param>
        /// <param name="bankId">开户行/参数</param>
        /// <param name="Uid">用户id/参数</param>
        /// <returns></returns>
        public virtual bool UserBankIsRepeat(string userBankNum, int bankId,int Uid)
        {
            // A card counts as a repeat only when user, bank id and card number all match.
            // SingleOrDefault throws if two such rows already exist, so the caller gets an
            // exception instead of true.
            UserBank user = UserBanks.SingleOrDefault(M => M.UserId==Uid && M.BankId == bankId && M.BankNum == userBankNum);
            if (user == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 根据用户获取用户名下银行卡列表(包括查询)
        /// </summary>
        /// <param name="page">页数</param>
        /// <param name="pagesize">页大小</param>
        /// <param name="name">关键词</param>
        /// <param name="userid">用户ID</param>
        /// <returns></returns>
        public virtual OperationResult GetUserBankListByUserID(int page, int pagesize, string name,int userid)
        {
            try
            {
                List<UserBank> query = new List<UserBank>();
                // A null or empty keyword returns all of the user's cards. Otherwise only cards
                // whose BankName contains the keyword are returned.
                if (string.IsNullOrEmpty(name))
                {
                    // Cards are sorted by AddDate, newest first, before paging. With page 2 and
                    // pagesize 10 the result holds the 11th to 20th newest cards.
                    query = UserBanks.Where(s => s.Id > 0 && s.UserId == userid).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                }
                else
                {
                    query = UserBanks.Where(s=>s.BankName.Contains(name) && s.UserId == userid).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                }
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), query);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserBankListByUserID:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }
        public virtual OperationResult GetUserBank(int uid)
        {
            try
            {
                IList<UserBank> query = new List<UserBank>();
                // A uid of zero or less skips the query and returns Success with an empty list, so
                // callers cannot tell it apart from a user who has no cards.
                if (uid > 0)
                {
                    // This result is neither paged nor ordered and holds every card of the user.
                    query = UserBanks.Where(s => s.UserId == uid).ToList();
                }
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), query);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserBank:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        /// <summary>
        /// 查询用户下所有的银行卡列表
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual OperationResult GetUserBankList(int page, int pagesize, string name)
        {
            try
            {
                List<UserBank> query = new List<UserBank>();
                if (string.IsNullOrEmpty(name))
                {
                    // Unlike the per-user listing, this one covers cards of all users and sorts by
                    // Id descending, not by AddDate.
                    query = UserBanks.Where(s => s.Id > 0).OrderByDescending(s => s.Id).ToPagedList(page, pagesize);
                }
                else
                {
                    query = UserBanks.Where(s => s.BankName.Contains(name)).OrderByDescending(s => s.Id).ToPagedList(page, pagesize); 
                }
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), query);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserBankList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        /// <summary>
        /// 插入用户银行
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public virtual OperationResult InsertUserBank(UserBank model, OperationInfo operation)
        {
            // The insert runs before the log is built. A positive affected count counts as
            // success, and zero or less counts as failure.
            int k = UserBankRepository.Insert(model);
            OperationLog log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = (int)OperationLogEnum.InsertUserBank;
            log.Category = OperationLogEnum.InsertUserBank;
            log.RoleName = "无";
            // The operation log is written on both branches, so every insert attempt leaves one
            // log row.
            if (k > 0)
            {
                //用户插入新添加银行成功
                log.Description = "插入InsertUserCompany成功";
                OperationLogRepository.Insert(log);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                //用户插入新添加银行失败
                log.Description = "插入InsertUserCompany失败";
                OperationLogRepository.Insert(log);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
        }

        public virtual OperationResult UpdateUserBank(UserBank model, OperationInfo operation)
        {
            // Like the insert, a positive count from Update means success, and a log row is
            // written either way. No RoleName is set here, unlike the insert path.
            int k = UserBankRepository.Update(model);
           OperationLog log = operation.ConvertToEntity<OperationLog>();
           log.AddDate = DateTime.Now;
           log.CategoryNum = (int)OperationLogEnum.UpdateUserBank;
           log.Category = OperationLogEnum.UpdateUserBank;
            if (k > 0)
            {
                //用户修改银行成功
                log.Description = "更新UpdateUserCompany成功"; 
                OperationLogRepository.Insert(log);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                //用户修改银行失败
                log.Description = "更新UpdateUserCompany失败";
                OperationLogRepository.Insert(log);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
        }

        public virtual OperationResult UpdateUserBank(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            UserBank model;
            try
            {
                // Single throws when no card has this id, so a missing id ends in the catch and
                // returns Error.
                model = UserBanks.Single(s => s.Id == id);
                if (model != null)
                {
                    // SetValue applies the property list to the loaded card. The result is passed
                    // to the model overload so the update and its operation log stay in one place.
                    UserBank model1 = model.SetValue(propertys);
                    // Exceptions thrown inside the delegated update are also caught by this
                    // method's handler.
                    return UpdateUserBank(model1, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateUserBank:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        #endregion
    }
}
