/*
 * Implements the back-office account service: admin accounts, menu modules, roles, operations and
 * the operation log. MEF fills in five repositories through the [Import] properties. Read-only
 * IQueryable properties expose each repository's Entities so that queries can filter and page
 * them. Most write methods follow the same steps: call the repository with true, build an
 * OperationLog from the caller's OperationInfo through ConvertToEntity, stamp it with a category,
 * the time and a description that depends on the outcome, insert it, and return an
 * OperationResult. The keyed update overloads and UpdatePassword load or change an entity and then
 * pass it to the entity-based update, so logging happens only there. Most read methods catch
 * exceptions, write them to Logger.Debug and return an Error or QueryNull result instead of
 * throwing.
 */
namespace MeltaRo.P2P.Core.Services
{
    #region namespaces

    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Linq.Expressions;
    using MeltaRo.P2P.Common;
    using MeltaRo.P2P.Common.Extensions;
    using MeltaRo.P2P.Common.MyEnum;
    using MeltaRo.P2P.Core.IServices;
    using MeltaRo.P2P.Data.IServices.Admin;
    using MeltaRo.P2P.Data.Model;
    using MeltaRo.P2P.Data.Model.Admins;
    using MeltaRo.P2P.Site.Models.Background.Account;

    using Webdiyer.WebControls.Mvc;
    using System.Configuration;

    #endregion namespaces

    /// <summary>
    /// Abstract, so a derived class is the one that gets composed and used; every member is virtual
    /// except ExistChildModules, so a subclass can replace most steps.
    /// </summary>
    public abstract class AccountAdminCoreService : CoreServiceBase, IAccountAdminCoreService
    {
        /// <summary>
        /// Static, so the setting is read once, when the type is initialized, rather than on each
        /// call; Login reads it to decide whether to run the recent-IP check.
        /// </summary>
        protected static bool IsIpAuth = ConfigurationManager.AppSettings["IsIpAuth"].CastTo(false);
        #region Port properties

        private IAccountRepository _accountRepository;

        /// <summary>
        /// MEF assigns this during composition; until then the backing field is null, and any
        /// method that reaches the repository would throw.
        /// </summary>
        [Import]
        protected IAccountRepository AccountRepository
        {
            get { return this._accountRepository; }
            set { this._accountRepository = value; }
        }

        private IModuleRepository _moduleRepository;

        [Import]
        protected IModuleRepository ModuleRepository
        {
            get { return this._moduleRepository; }
            set { this._moduleRepository = value; }
        }

        private IOperationLogRepository _operationLogRepository;

        [Import]
        protected IOperationLogRepository OperationLogRepository
        {
            get { return this._operationLogRepository; }
            set { this._operationLogRepository = value; }
        }

        private IOperationRepository _operationRepository;

        [Import]
        protected IOperationRepository OperationRepository
        {
            get { return this._operationRepository; }
            set { this._operationRepository = value; }
        }
        private IRoleRepository _roleRepository;
        [Import]
        protected IRoleRepository RoleRepository
        {
            get { return this._roleRepository; }
            set { this._roleRepository = value; }
        }

        #endregion Port properties

        #region Local IObjectSets

        #region Admin

        /// <summary>
        /// Returns the repository's IQueryable itself, so Where, OrderBy and paging calls in this
        /// class compose onto the repository query instead of a materialized list.
        /// </summary>
        public IQueryable<Admin> Admins
        {
            get
            {
                return this.AccountRepository.Entities;
            }
        }

        #endregion Admin

        #region Module

        public IQueryable<Module> Modules
        {
            get
            {
                return this.ModuleRepository.Entities;
            }
        }

        #endregion Module

        #region Operation

        public IQueryable<Operation> Operations
        {
            get
            {
                return this.OperationRepository.Entities;
            }
        }

        #endregion Operation

        #region OperationLog

        public IQueryable<OperationLog> OperationLogs
        {
            get
            {
                return this.OperationLogRepository.Entities;
            }
        }

        #endregion OperationLog

        #region Role

        public IQueryable<Data.Model.Admins.Role> Roles
        {
            get
            {
                return this.RoleRepository.Entities;
            }
        }

        #endregion Role

        #endregion Local IObjectSets

        #region Admin operation

        /// <summary>
        ///  管理员登陆
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual OperationResult Login(Admin model, OperationInfo operation)
        {
            try
            {
                // The login text in model.Name is treated as a single identifier, checked in the
                // next query.
                PublicHelper.CheckArgument(model, "model");
                // One input is matched against Name, Email or Mobile, so an admin can sign in with
                // any of the three. SingleOrDefault throws if two admins match, for example when
                // one admin's Name equals another's Mobile; that exception lands in the catch and
                // returns the generic Error.
                var admin = AccountRepository.Entities.SingleOrDefault(m => m.Name == model.Name || m.Email == model.Name || m.Mobile == model.Name);
                if (admin == null)
                {
                    return new OperationResult(OperationResultType.QueryNull, "指定账号的用户不存在。");
                }
                else
                {
                    // The log is filled in before the password is checked, so that wrong-password,
                    // IP-change and successful attempts are all recorded with the same admin
                    // fields and differ only in Description.
                    var log = operation.ConvertToEntity<OperationLog>();
                    log.Description = "登陆成功";
                    log.Admin = admin;
                    log.AddDate = DateTime.Now;
                    log.CategoryNum = 10;
                    log.Category = OperationLogEnum.CateGory_Login_AccountLog;
                    log.RealName = admin.RealName;
                    log.OperationUser = admin.Id;
                    log.UserName = admin.Name;
                    // Roles "A" and "B" become "A|B"; an admin with no roles gives an empty join,
                    // which is stored as "无角色".
                    string roleName = string.Join("|", admin.Roles.Select(s => s.Name).ToArray());
                    log.RoleName = roleName == "" ? "无角色" : roleName;

                    // The stored Password is compared with EncryptionHelper.StringToMD5 of the
                    // submitted text. UpdatePassword writes new passwords with the same call and
                    // the same second argument, and the two must stay in step or nobody can log
                    // in.
                    if (admin.Password != EncryptionHelper.StringToMD5(model.Password, 32))
                    {
                        // On a wrong password the description is replaced, not appended to, the
                        // attempt is logged, and WrongPassword is returned without the admin
                        // entity.
                        log.Description = "登陆密码不正确";
                        OperationLogRepository.Insert(log, true);
                        return new OperationResult(OperationResultType.WrongPassword, log.Description);
                    }
                    // Starts as true, so when IsIpAuth is off the IP rule below never blocks a
                    // login.
                    var isIp = true;
                    if (IsIpAuth)
                    {
                        // Counts only earlier successes, recognized by the exact description that
                        // a successful login writes ("登陆成功" followed by "|正常"), and keeps the five
                        // newest by AddDate. Changing either text breaks this match.
                        var recentLogins = admin.OperationLogs.Where(w => w.Category == OperationLogEnum.CateGory_Login_AccountLog && w.Description == "登陆成功|正常").OrderByDescending(o => o.AddDate).Take(5).ToList();
                        // With three or fewer earlier successes the check passes, so new accounts
                        // are never blocked. Otherwise more than three of the five must come from
                        // the current Ip. For example, five records with four from this Ip pass;
                        // five with three from this Ip fail. The current attempt has not been
                        // inserted yet, so it is not counted.
                        isIp = recentLogins.Count <= 3 || recentLogins.Count(a => a.Ip == operation.Ip) > 3;
                    }
                    // 自动判断是否异地登陆
                    if (!isIp)
                    {
                        // The description becomes "登陆成功|登陆Ip发生变化". That is not the "|正常" text, so
                        // a blocked attempt never counts toward the recent-IP window later.
                        log.Description += "|登陆Ip发生变化";
                        OperationLogRepository.Insert(log, true);
                        return new OperationResult(OperationResultType.IllegalOperation, log.Description);
                    }
                    // Only this exact suffix makes a login count as a previous success in the IP
                    // check above.
                    log.Description += "|正常";
                    OperationLogRepository.Insert(log, true);
                    // The matched admin entity is returned as the result's data only on this path.
                    return new OperationResult(OperationResultType.Success, "登录成功", admin);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the duplicate-match exception from SingleOrDefault, is
                // only logged at Debug level, and the method falls through to the generic Error
                // result.
                Logger.Debug("Core---Login:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "登录出现异常", null);
        }

        #endregion Admin operation

        #region Admin operation

        /// <summary>
        ///插入管理员
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual OperationResult InsertAdmin(Admin model, OperationInfo operation = null)
        {
            // The insert runs before any logging. When operation is null, no log is written and
            // the result depends only on whether the repository reports a positive count.
            var result = this.AccountRepository.Insert(model, true);
            if (operation == null)
            {
                return result > 0
                    ? new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription())
                    : new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
            // OperationUser comes from the OperationInfo (the acting user), whereas UpdateAdmin
            // stores the target admin's Id. The CategoryNum values set across this class (10
            // login, 20, 21, 90, 91) are what GetOperationLogList's catalog parameter filters on.
            var log = operation.ConvertToEntity<OperationLog>();
            log.Admin = model;
            log.AddDate = DateTime.Now;
            log.CategoryNum = 20;
            log.Category = OperationLogEnum.CateGory_AccountLog;
            log.RealName = model.RealName;
            log.OperationUser = operation.OperationUser;
            log.UserName = model.Name;
            // model.Roles must not be null: Select on a null sequence throws, and because this
            // method has no try/catch, that exception reaches the caller even though the admin row
            // has already been inserted.
            string roleName = string.Join("|", model.Roles.Select(s => s.Name).ToArray());
            log.RoleName = roleName == "" ? "无角色" : roleName;
            // Success and failure are both logged, differing only in Description.
            if (result > 0)
            {
                log.Description = "插入管理员admin成功";
                this.OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            log.Description = "插入管理员admin失败";
            this.OperationLogRepository.Insert(log, true);
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 根据实体Id获管理员
        /// </summary>
        /// <param name="key">实体Id</param>
        /// <returns></returns>
        public virtual OperationResult GetAdminById(int key)
        {
            try
            {
                // A missing key and a thrown exception both end as QueryNull, so callers cannot
                // tell "not found" from "lookup failed".
                var entity = this.AccountRepository.GetByKey(key);

                if (entity != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), entity);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAdminById:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// 根据管理员ID获取昵称
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public virtual string GetAdminNameByKey(int key)
        {
            try
            {
                // Returns the admin's Name field, or an empty string when the key is missing or
                // the lookup throws.
                var entity = this.AccountRepository.GetByKey(key);

                if (entity != null)
                {
                    return entity.Name;
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAdminNameByKey:" + ex.ToString());
            }
            return "";
        }

        public virtual OperationResult InsertAdmin(List<Admin> models, OperationInfo operation)
        {
            // The list is inserted in one call. On success a default-constructed OperationLog is
            // inserted; on failure nothing is logged.
            var result = this.AccountRepository.Insert(models, true);
            if (result > 0)
            {
                this.OperationLogRepository.Insert(new OperationLog { }, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
        }

        /// <summary>
        /// 管理员查询
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual OperationResult GetAdminList(int page, int pagesize, string name)
        {
            try
            {
                // The list starts empty, but both branches overwrite it. With `as`, the variable
                // becomes null rather than the call throwing if the paged result is not a
                // List<Admin>.
                var models = new List<Admin>();
                if (string.IsNullOrEmpty(name))
                {
                    // With no search text, every admin is paged in descending Id order, newest
                    // first.
                    models = this.Admins.OrderByDescending(s => s.Id).ToPagedList(page, pagesize) as List<Admin>;

                }
                else
                {
                    // The text matches as a substring of Name, RealName or Mobile; any one match
                    // is enough. Order and paging are the same as in the unfiltered branch.
                    models = this.Admins.Where(s => s.Name.Contains(name) || s.RealName.Contains(name) || s.Mobile.Contains(name)).OrderByDescending(s => s.Id).ToPagedList(page, pagesize) as List<Admin>;
                }
                var operations = new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), models);
                return operations;
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAdminList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        /// <summary>
        /// 管理员更改密码
        /// </summary>
        /// <param name="item"></param>
        /// <param name="operation"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual OperationResult UpdatePassword(ChangePasswrodModel item, OperationInfo operation, int id)
        {
            try
            {
                // A missing admin returns QueryNull with the string "error" as data, which callers
                // can tell apart from the "no" returned for a wrong old password.
                var entity = this.AccountRepository.GetByKey(id);
                if (entity == null)
                {
                    return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription(), "error");
                }
                // The old password is hashed with the same helper and argument as Login, so it is
                // compared in the same form as it is stored.
                var pwd = EncryptionHelper.StringToMD5(item.OldPassword, 32);
                if (entity.Password == pwd)
                {
                    // Only the in-memory entity is changed here; UpdateAdmin(Admin, OperationInfo)
                    // writes it and records the update log, so the password change is logged under
                    // category 21.
                    entity.Password = EncryptionHelper.StringToMD5(item.NewPassword, 32);
                    return UpdateAdmin(entity, operation);
                }
                else
                {
                   // A wrong old password leaves the entity unchanged and writes no log.
                   return new OperationResult(OperationResultType.ErrorPwd, OperationResultType.ErrorPwd.ToDescription(), "no");
                }

            }
            catch (Exception ex)
            {
                Logger.Debug("UpdatePassword" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "error");
        }

        /// <summary>
        /// 管理员更改
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateAdmin(Admin model, OperationInfo operation)
        {
            // The update is written first; the log is then built with the outcome in its
            // Description. There is no try/catch here, so exceptions from the repository,
            // ConvertToEntity or Roles propagate to the caller, including callers that reach this
            // through UpdatePassword.
            var result = this.AccountRepository.Update(model, true);
            var log = operation.ConvertToEntity<OperationLog>();
            log.Admin = model;
            log.AddDate = DateTime.Now;
            log.CategoryNum = 21;
            log.Category = OperationLogEnum.CateGory_Update_AccountLog;
            log.RealName = model.RealName;
            // OperationUser is the Id of the admin being updated, not the acting user from the
            // OperationInfo as in InsertAdmin.
            log.OperationUser = model.Id;
            log.UserName = model.Name;

            // Same role-name rule as Login: names joined by "|", or "无角色" when the admin has no
            // roles.
            string roleName = string.Join("|", model.Roles.Select(s => s.Name).ToArray());
            log.RoleName = roleName == "" ? "无角色" : roleName;
            if (result > 0)
            {
                log.Description = "UpdateAdmin:单个更新管理员信息成功";
                this.OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            log.Description = "UpdateAdmin:单个更新管理员信息失败";
            this.OperationLogRepository.Insert(log, true);
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 更新管理员信息
        /// </summary>
        /// <param name="values"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateAdmin(List<UpdateProperty> values, int Id, OperationInfo operation)
        {
            // Success is decided by SetValue returning a non-null value rather than by a count; on
            // success a default-constructed OperationLog is inserted.
            var result = this.AccountRepository.SetValue(values);
            if (result != null)
            {
                this.OperationLogRepository.Insert(new OperationLog { }, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 更新管理员信息
        /// </summary>
        /// <param name="key"></param>
        /// <param name="values"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateAdmin(int key, List<UpdateProperty> values, OperationInfo operation)
        {
            try
            {
                // Single throws when no admin or more than one has this key; the catch turns
                // either case into a plain Error result.
                var model = this.Admins.Where(s => s.Id == key).Single();
                if (model != null)
                {
                    // SetValue applies the property list to the loaded entity, and the result is
                    // passed to the entity-based UpdateAdmin, which writes it and logs under
                    // category 21.
                    var newmodel = model.SetValue(values);
                    return this.UpdateAdmin(newmodel, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateAdmin:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 删除指定管理员
        /// </summary>
        /// <param name="key"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public virtual OperationResult DeleteAdmin(int key, OperationInfo operation)
        {
            // The delete runs before the log is built. This log carries no Admin, UserName or
            // RoleName, only the OperationInfo fields, time, category 90 and the outcome text.
            var result = this.AccountRepository.Delete(key, true);
            var log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = 90;
            log.Category = OperationLogEnum.Category_Delete;
            if (result > 0)
            {
                log.Description = "DeleteAdmin成功";
                this.OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            log.Description = "DeleteAdmin失败";
            this.OperationLogRepository.Insert(log, true);
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        public virtual OperationResult DeleteAdmin(List<int> ids, OperationInfo operation)
        {
            // The whole id list is one repository call and produces a single log entry for the
            // batch, with the same descriptions as the single-key delete.
            var result = this.AccountRepository.Delete(ids, true);
            var log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = 90;
            log.Category = OperationLogEnum.Category_Delete;
            if (result > 0)
            {
                log.Description = "DeleteAdmin成功";
                this.OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            log.Description = "DeleteAdmin失败";
            this.OperationLogRepository.Insert(log, true);
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        #endregion Admin operation

        #region Role operation

        public virtual OperationResult UpdateRole(Data.Model.Admins.Role Role, OperationInfo operation)
        {
            // The result depends only on whether Update reports a positive count.
            var result = this.RoleRepository.Update(Role, true);
            var log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = 20;
            log.Category = OperationLogEnum.CateGory_AccountLog;
            log.RoleName = Role.Name;
            log.OperationUser = 1;
            log.UserName = Role.Name;
            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        #endregion Role operation

        #region Module operation

        /// <summary>
        ///  根据ID 获取对象
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public virtual OperationResult GetModuleById(int key)
        {
            try
            {
                // As with GetAdminById, a missing key and an exception both return QueryNull.
                var entity = this.ModuleRepository.GetByKey(key);

                if (entity != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), entity);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetModuleById:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }


        /// <summary>
        /// 是否存在子栏目
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool ExistChildModules(int id)
        {
            var result = false;
            try
            {
                // Any module whose ParentId equals id counts as a child; the ordering has no
                // effect on the result. An exception leaves result false, so false means either
                // "no children" or "query failed".
                var info = this.Modules.Where(s => s.ParentId == id).OrderByDescending(s => s.AddDate).ToList();
                if (info.Count() > 0)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("ExistChildModules:" + ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual OperationResult GetModuleList(int page, int pagesize, string name)
        {
            try
            {
                var models = new List<Module>();
                if (string.IsNullOrEmpty(name))
                {
                    // With no search text, only top-level modules (ParentId null) are paged, in
                    // ascending Id order.
                    models = this.Modules.Where(s => s.ParentId == null).OrderBy(s => s.Id).ToPagedList(page, pagesize) as List<Module>;

                }
                else
                {
                    // && binds tighter than ||, so this keeps modules that are top-level and whose
                    // Name contains the text, plus any module whose Url contains it, whether or
                    // not it is top-level.
                    models = this.Modules.Where(s => s.ParentId == null && s.Name.Contains(name) || s.Url.Contains(name)).OrderBy(s => s.Id).ToPagedList(page, pagesize) as List<Module>;
                }
                var operations = new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), models);
                return operations;
            }
            catch (Exception ex)
            {
                Logger.Debug("GetModuleList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        /// <summary>
        /// 新建菜单
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public virtual OperationResult InsertModule(Module model, OperationInfo operation)
        {
            // Menu writes are all logged under category 91 with RoleName "无"; no admin fields are
            // filled in.
            var result = this.ModuleRepository.Insert(model, true);
            var log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = 91;
            log.Category = OperationLogEnum.CateGory_MenuLog;
            log.RoleName = "无";
            if (result > 0)
            {
                log.Description = "插入InsertModule成功";
                this.OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            log.Description = "插入InsertModule失败";
            this.OperationLogRepository.Insert(log, true);
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 编辑菜单
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateModule(Module model, OperationInfo operation)
        {
            // Same logging as InsertModule; only the descriptions differ, "UpdateModule成功" or
            // "UpdateModule失败".
            var result = this.ModuleRepository.Update(model, true);
            var log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = 91;
            log.Category = OperationLogEnum.CateGory_MenuLog;
            log.RoleName = "无";
            if (result > 0)
            {
                log.Description = "UpdateModule成功";
                this.OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            log.Description = "UpdateModule失败";
            this.OperationLogRepository.Insert(log, true);
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 编辑菜单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="propertys"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public virtual OperationResult UpdateModule(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            try
            {
                // Single throws if no module or more than one has this id, and the catch returns
                // Error. Otherwise SetValue changes the loaded entity, and UpdateModule(Module,
                // ...) writes and logs it.
                var expression = Modules.Where(s => s.Id == id).Single();
                if (expression != null)
                {
                    var module = expression.SetValue(propertys);
                    return this.UpdateModule(module, operation);
                }

            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateModule:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 删除菜单
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public virtual OperationResult DeleteModule(Module model, OperationInfo operation)
        {
            // Deletes by entity rather than by key. The log is otherwise the same as for the other
            // menu writes.
            var result = this.ModuleRepository.Delete(model, true);
            var log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = 91;
            log.Category = OperationLogEnum.CateGory_MenuLog;
            log.RoleName = "无";
            if (result > 0)
            {
                log.Description = "DeleteModule成功";
                this.OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            log.Description = "DeleteModule失败";
            this.OperationLogRepository.Insert(log, true);
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 批量 删除菜单
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public virtual OperationResult DeleteModule(List<int> ids, OperationInfo operation)
        {
            // One repository call and one log entry cover the whole id list.
            var result = this.ModuleRepository.Delete(ids, true);
            var log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = 91;
            log.Category = OperationLogEnum.CateGory_MenuLog;
            log.RoleName = "无";
            if (result > 0)
            {
                log.Description = "DeleteModule成功";
                this.OperationLogRepository.Insert(log, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            log.Description = "DeleteModule失败";
            this.OperationLogRepository.Insert(log, true);
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        #endregion Module operation

        #region OperationLog operation

        /// <summary>
        /// 操作日志查询
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual OperationResult GetOperationLogList(int page, int pagesize, string name, int catalog)
        {
            try
            {
                var models = new List<OperationLog>();
                // Four branches: name empty or not, crossed with catalog 0 (every category) or
                // another value (an exact CategoryNum match). All of them sort newest AddDate
                // first and page the result.
                if (string.IsNullOrEmpty(name))
                {
                    if (catalog == 0)
                    {
                        models = this.OperationLogs.OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize) as List<OperationLog>;
                    }
                    else
                    {
                        models = this.OperationLogs.Where(s => s.CategoryNum == catalog).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize) as List<OperationLog>;
                    }
                }
                else
                {
                    if (catalog == 0)
                    {
                        // The text is matched as a substring of UserName, Description, RealName or
                        // Ip. For example, "Update" finds entries described as "UpdateModule成功".
                        models = this.OperationLogs.Where(s => s.UserName.Contains(name) || s.Description.Contains(name) || s.RealName.Contains(name) || s.Ip.Contains(name)).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize) as List<OperationLog>;
                    }
                    else
                    {
                        // The category filter is applied first. For example, catalog 91 with name
                        // "Delete" returns only menu log entries whose fields contain "Delete".
                        models = this.OperationLogs.Where(s => s.CategoryNum == catalog).Where(s => s.UserName.Contains(name) || s.Description.Contains(name) || s.RealName.Contains(name) || s.Ip.Contains(name)).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize) as List<OperationLog>;
                    }
                }
                var operations = new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), models);
                return operations;
            }
            catch (Exception ex)
            {
                Logger.Debug("GetOperationLogList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        /// <summary>
        /// 根据ID 获取对象
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public virtual OperationResult GetOperationLogById(Guid key)
        {
            try
            {
                // Log entries use a Guid key, unlike the int keys used for admins and modules;
                // not-found and exception are handled as in GetAdminById.
                var entity = this.OperationLogRepository.GetByKey(key);

                if (entity != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), entity);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetOperationLogById:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        #endregion OperationLog operation

        #region Driver functions

        public virtual OperationResult GetRoleList(int page, int pagesize)
        {
            try
            {
                var operations = new List<Data.Model.Admins.Role>();
                // Roles are paged newest AddDate first; on an exception the Error result carries
                // null data.
                operations = this.Roles.OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize) as List<Data.Model.Admins.Role>;
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), operations);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAllRoleList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), null);
        }

        public virtual OperationResult GetOperationList()
        {
            try
            {
                var operations = new List<Operation>();
                // Returns every operation, unpaged and in the repository's order.
                operations = this.Operations.ToList();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), operations);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAllOperationList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), null);
        }

        public virtual OperationResult GetAdminList()
        {
            try
            {
                var operations = new List<Admin>();
                // The overload without parameters returns every admin, unpaged, unlike the paged
                // and searchable GetAdminList above.
                operations = this.Admins.ToList();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), operations);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAllAdminList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), null);
        }


        /// <summary>
        ///  获取所有数据
        /// </summary>
        /// <returns></returns>
        public virtual OperationResult GetModuleList()
        {
            try
            {
                var operations = new List<Module>();
                // Returns every module, at every level, unpaged and in descending Id order.
                operations = this.Modules.OrderByDescending(s => s.Id).ToList();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), operations);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetModuleList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), null);
        }

        public virtual OperationResult GetModuleList(int parentid)
        {
            try
            {
                var operations = new List<Module>();
                // A parentid above zero selects that parent's children; zero or a negative value
                // selects top-level modules. Both branches return only rows whose IsDeleted is
                // true, sorted by Sort ascending.
                if (parentid > 0)
                {
                    operations = this.Modules.Where(s => s.ParentId == parentid && s.IsDeleted == true).OrderBy(s => s.Sort).ToList();
                }
                else
                {
                    operations = this.Modules.Where(s => s.ParentId == null && s.IsDeleted == true).OrderBy(s => s.Sort).ToList();
                }
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), operations);

            }
            catch (Exception ex)
            {
                Logger.Debug("GetModuleList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), null);
        }

        #endregion Driver functions
    }
}
