/*
 * Gives the account service its user lookups, user paging, inserts, updates and name checks, each
 * wrapping the result in an OperationResult or a plain value. Lookups by name and mobile, and the
 * update by id, read from Members; key lookups, paged lists, inserts and the full update go
 * through UsersRepository. Every method except the batch insert catches exceptions, writes them to
 * Logger.Debug and returns a fixed failure value rather than throwing. The update by id finds the
 * entity, applies the changed properties, then hands off to the full update, which also writes an
 * OperationLog row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.IServices.Admin;
using MeltaRo.P2P.Data.IServices.User;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Site.Models.Home;
using MeltaRo.P2P.Site.Models.User;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.Services
{
    public abstract partial class AccountMemberCoreService : CoreServiceBase, IAccountMemberCoreService
    {
        /// <summary>
        /// 根据用户名称获取用户封装
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual OperationResult GetUserByName(string name)
        {
            try
            {
                // FirstOrDefault takes the first user whose Name matches exactly; when none
                // matches, control falls through to the ParamError result below.
                var result = Members.FirstOrDefault(s => s.Name == name);

                if (result != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserByName" + ex.ToString());
            }

            // Reached both when no user matches and when the query throws, so callers cannot tell
            // the two cases apart from the result type.
            return new OperationResult(OperationResultType.ParamError, OperationResultType.ParamError.ToDescription());
        }

        /// <summary>
        /// 根据手机号码获取用户封装
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        public virtual OperationResult GetUserByMobile(string mobile)
        {
            try
            {
                // Collects every user with this mobile number, because more than one account may
                // share it; the whole list becomes the result data.
                var result = Members.Where(s => s.Mobile == mobile).ToList();

                if (result != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserByMobile" + ex.ToString());
            }

            return new OperationResult(OperationResultType.ParamError, OperationResultType.ParamError.ToDescription());
        }

        /// <summary>
        /// 根据用户ID获取用户支付密码
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public virtual OperationResult GetUserPayPwdById(int key)
        {
            try
            {
                // Only the PayPassword field of the loaded entity is put into the result data, not
                // the user itself.
                var result = UsersRepository.GetByKey(key);
                if (result != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result.PayPassword);
                }
            }
            catch (Exception ex)
            {
                // The log tag says GetUserById even though the method is GetUserPayPwdById, so
                // search the log under that tag.
                Logger.Debug("GetUserById" + ex.ToString());
            }

            return new OperationResult(OperationResultType.ParamError, OperationResultType.ParamError.ToDescription());
        }


        /// <summary>
        /// 根据用户ID得到用户名
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public virtual string GetUserNameByKey(int key)
        {
            try
            {
                var result = UsersRepository.GetByKey(key);
                if (result != null)
                {
                    return result.Name;
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserNameById:" + ex.ToString());
            }
            // An empty string rather than null is returned both when the key has no row and when
            // the lookup throws.
            return "";
        }


        /// <summary>
        /// 获取所有已禁用的用户信息
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public virtual OperationResult GetAllDisableUsers(int pageIndex, int pageSize, string name)
        {
            try
            {
                var list = new List<Users>();
                // A null or empty name skips the name filter, so every disabled user is paged
                // instead.
                if (!string.IsNullOrEmpty(name))
                {
                    // Name.Contains is a substring match, so "li" matches any user whose name
                    // contains it; only rows with IsDeleted set are kept, newest AddDate first,
                    // then cut to the page chosen by pageIndex and pageSize.
                    list = UsersRepository.Entities.Where(s => s.Name.Contains(name) && s.IsDeleted == true).OrderByDescending(a => a.AddDate).ToPagedList(pageIndex, pageSize);
                }
                else
                {
                    list = UsersRepository.Entities.Where(s => s.IsDeleted == true).OrderByDescending(a => a.AddDate).ToPagedList(pageIndex, pageSize);
                }

                return new OperationResult(OperationResultType.Success, "ok", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAllDisableUsers" + ex.ToString());
            }
            // On failure the data is null, unlike the lookups above, which return ParamError with
            // no data.
            return new OperationResult(OperationResultType.Error, "error", null);
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public virtual OperationResult GetUserList(int pageIndex, int pageSize, string name)
        {
            try
            {
                var list = new List<Users>();
                if (!string.IsNullOrEmpty(name))
                {
                    // Unlike GetAllDisableUsers, this applies no IsDeleted filter, so deleted and
                    // active users are listed together.
                    list = UsersRepository.Entities.Where(s => s.Name.Contains(name)).OrderByDescending(a => a.AddDate).ToPagedList(pageIndex, pageSize);
                }
                else
                {
                    // The Id > 0 condition stands in for no filter at all, so every stored user is
                    // ordered by AddDate and paged.
                    list = UsersRepository.Entities.Where(s => s.Id > 0).OrderByDescending(a => a.AddDate).ToPagedList(pageIndex, pageSize);
                }

                return new OperationResult(OperationResultType.Success, "ok", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error", null);
        }

        public virtual OperationResult GetUserList()
        {
            try
            {
                var list = new List<Users>();
                // No paging is applied here: the whole table is loaded into memory, newest AddDate
                // first.
                list = UsersRepository.Entities.OrderByDescending(a => a.AddDate).ToList();
                return new OperationResult(OperationResultType.Success, "ok", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error", null);
        }

        /// <summary>
        /// 新增用户
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public virtual OperationResult InsertUsers(Users model, OperationInfo operation)
        {
            try
            {
                // A positive return from Insert counts as success; zero or a thrown error both
                // give the Error result.
                int result = UsersRepository.Insert(model);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("InsertUsers:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 批量新增用户
        /// </summary>
        /// <param name="models"></param>
        /// <param name="peration"></param>
        /// <returns></returns>
        public virtual OperationResult InsertUsers(List<Users> models, OperationInfo peration)
        {
            // This overload has no try/catch, so a failing batch insert throws to the caller
            // instead of being logged.
            var result = UsersRepository.Insert(models);
            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 更新用户信息并记录操作日志
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateUsers(Users model, OperationInfo operation)
        {
            try
            {
                // The update runs before the log is built, so if Update throws, no OperationLog
                // row is written at all.
                int result = UsersRepository.Update(model);
                //操作日志记录
                OperationLog log = operation.ConvertToEntity<OperationLog>();
                // The log takes its base fields from the OperationInfo argument, then has fixed
                // values put over them: category number 100, the RechargeInfo category, operator 1
                // named "admin" and the role text "无角色".
                log.AddDate = DateTime.Now;
                log.CategoryNum = 100;
                log.Category = Common.MyEnum.OperationLogEnum.RechargeInfo;
                // When RealName is null the login Name is logged instead. For example, a user with
                // Name "u01" and no RealName is logged as "u01".
                log.RealName = model.RealName == null ? model.Name : model.RealName;
                log.OperationUser = 1;
                log.UserName = "admin";
                log.RoleName = "无角色";
                // A log row is written whether the update changed rows or not; only Description
                // differs between the two branches.
                if (result > 0)
                {
                    log.Description = "UpdateUsers:单个更新用户信息成功";
                    OperationLogRepository.Insert(log);
                    // On success the data carries the updated user's Id, and on failure it carries
                    // 0, so callers can read the data as an id either way.
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), model.Id);
                }
                else
                {
                    log.Description = "UpdateUsers:单个更新用户信息失败";
                    OperationLogRepository.Insert(log);
                    return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), 0);
                }
            }
            catch (Exception ex)
            {
                // If the log insert throws after a successful update, control reaches this catch
                // and the method returns Error even though the user row was already saved.
                Logger.Debug("更新用户UpdateUsers失败:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), 0);
        }

        /// <summary>
        /// 根据用户ID更新指定属性
        /// </summary>
        /// <param name="id"></param>
        /// <param name="propertys"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateUsers(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            try
            {
                // Single throws when no user or more than one user has this id; the catch below
                // then logs it and the method returns Error with 0.
                var model = Members.Single(s => s.Id == id);
                if (model != null)
                {
                    // SetValue applies the requested property changes to the loaded user, and the
                    // result is passed to the full update, which saves it and writes the operation
                    // log.
                    Users model1 = model.SetValue(propertys);
                    return UpdateUsers(model1, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateUsers:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), 0);
        }

        public virtual bool ExistName(string name)
        {
            bool flag = false;
            try
            {
                // SingleOrDefault throws when two users share the name; the catch leaves flag
                // false, so a duplicated name is reported as not existing.
                var result = UsersRepository.Entities.SingleOrDefault(m => m.Name == name);
                if (result != null)
                {
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("ExistName:" + ex.ToString());
            }
            // False means either that no user has the name or that the query failed.
            return flag;
           
        }
    }
}
