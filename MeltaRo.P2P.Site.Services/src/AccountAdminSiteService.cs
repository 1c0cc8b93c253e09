/*
 * Exposes back-office admin account, operation-log, role and module operations to the site layer
 * by wrapping the inherited core service. For each write it builds an OperationInfo audit record,
 * copies the site model onto an Admin or Module entity, and forwards the call to a base-class
 * method such as Login, UpdateModule, InsertAdmin or DeleteModule. Login checks credentials
 * through the base class and, on success, calls SetLogin to write an encrypted
 * forms-authentication cookie whose ticket name is "id|name". UpdatePwd later parses the id back
 * out of the current identity name in that same form. Most write methods catch exceptions, log
 * them through Logger.Debug and return an Error OperationResult instead of throwing.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Collections.Generic;

using System.ComponentModel.Composition;

using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models.Background;

using MeltaRo.P2P.Common;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data.Model.Admins;

using MeltaRo.P2P.Site.Models.Background.Account;
using MeltaRo.P2P.Common.Extensions;





namespace MeltaRo.P2P.Site.Services
{
    /// <summary>
    /// 后台用户账户相关操作。
    /// </summary>
    [Export(typeof(IAccountAdminSiteService))]
    internal class AccountAdminSiteService : AccountAdminCoreService, IAccountAdminSiteService
    {
        #region 接口实现 
        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="model">登录模型</param>
        /// <returns>返回操作结果</returns>
        public OperationResult Login(LoginModel model)
        {
            // Any exception from building the audit info, the base login or SetLogin is caught
            // below, so callers always get an OperationResult back.
            try
            {
               
                // The audit record carries the caller's IP and the login name as RealName, while
                // UserName is a fixed platform-system label rather than the person logging in.
                OperationInfo operationInfo = new OperationInfo
                {
                    Ip = model.Ip,
                    UserName = "平台系统",
                    RealName = model.Name,
                    OperationUser = OperationUserType.BackUser
                };

                // The base Login receives a fresh Admin holding only the submitted name and
                // password, and decides success or failure on its own.
                OperationResult result = Login(new Admin { Name = model.Name, Password = model.Password }, operationInfo);
                // Only a Success result leads to a cookie being written; any other result type
                // from the base class is returned unchanged, including its AppendData.
                if (result.ResultType == OperationResultType.Success)
                {
                    // On success AppendData is expected to hold the matched Admin entity; the cast
                    // throws if it holds anything else, and that lands in the catch block.
                    var admin = (Admin)result.AppendData;
                    
                    // Passing the entity lets SetLogin skip its own lookup in Admins, and its
                    // roles feed the ticket's user data.
                    this.SetLogin(admin.Id, model.IsRember, admin);
                    // AppendData is overwritten here, so a successful caller receives the redirect
                    // URL and not the Admin entity.
                    result.AppendData = "/Home/Index"; //用于页面Url跳转
                }

                return result;
            }
            catch(Exception ex)
            {
                // The exception is logged and swallowed; control falls through to the generic
                // error result below.
                Logger.Debug("AccountAdminSiteService--Login:" + ex.ToString());
                
            }
            Logger.Debug("---4----");
            // Reached only after an exception, since the try block returns on every other path.
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "error");
        }

        /// <summary>
        /// Changes the password of the currently signed-in admin, taking the admin id from the
        /// forms identity rather than from the model.
        /// </summary>
        public OperationResult UpdatePwd(ChangePasswrodModel m)
        {

            try
            {

                // Validates the incoming model before anything else; a failure here throws and is
                // turned into the Error result at the end.
                PublicHelper.CheckArgument(m, "model");
                OperationInfo operationInfo = new OperationInfo
                {
                    Ip = "127.0.0.1",
                    UserName = "平台系统",
                    RealName = "平台系统",
                    OperationUser = OperationUserType.BackUser
                };

                
             

                // The identity name follows the "id|name" form that SetLogin writes into the
                // ticket, e.g. "12|admin" splits into ["12", "admin"] and the id is "12".
                string name = HttpContext.Current.User.Identity.Name;
                string[] names = name.Split('|');
                string id = names[0];
                // An empty identity name splits into a single empty string, so this check fails
                // and the method falls through to the Error result.
                if (!string.IsNullOrEmpty(id))
                {
                    // int.Parse throws on a non-numeric id; that exception is caught below and
                    // also yields the Error result.
                    return base.UpdatePassword(m, operationInfo, int.Parse(id));
                }
                
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdatePwd is error:" + ex.ToString());
             
            }

            // Returned both after a caught exception and when no id could be read from the
            // identity.
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "error");

        }



      
        #endregion

        #region operlog
        /// <summary>
        /// 获取操作日志基表
        /// </summary>
        /// <returns></returns>
        public OperationResult GetAllOperationList()
        {
            // Pass-through to the base class; no audit info is built for reads.
            OperationResult result = GetOperationList();
            return result;
        }

        /// <summary>
        /// 获取操作日志
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <param name="catalog"></param>
        /// <returns></returns>
        public OperationResult GetOperationLogs(int pageIndex, int pageSize, string name, int catalog)
        {
            // Paging, name filter and catalog are handed to the base query as given, with no range
            // checks here.
            OperationResult result = GetOperationLogList(pageIndex, pageSize, name, catalog);
            return result;
        }


        /// <summary>
        /// 获取操作日项的详情
        /// </summary>
        /// <param name="id">id</param>
        /// <returns></returns>
        public OperationResult GetOperationLogItemById(Guid id)
        {
            OperationResult result = GetOperationLogById(id);
            return result;
        }
        #endregion

        #region admin

        /// <summary>
        /// 获取所有角色列表
        /// </summary>
        /// <returns></returns>
        public OperationResult GetAllRoleList(int page, int pagesize)
        {
            // Paging values are passed straight through to the base role query.
            OperationResult result = GetRoleList(page,pagesize);
            return result;
        }

        /// <summary>
        /// 获取所有管理员列表
        /// </summary>
        /// <returns></returns>
        public OperationResult GetAllAdminList()
        {
            OperationResult result = GetAdminList();
            return result;
        }
        #endregion

        #region module

        /// <summary>
        /// 获取Module模块实体
        /// </summary>
        /// <param name="id">模块id</param>
        /// <returns></returns>
        public OperationResult GetModuleItemById(int id)
        {
            

            // Returns whatever OperationResult the base lookup produces, including its not-found
            // case.
            OperationResult result = GetModuleById(id);
           
            return result;
        }

        /// <summary>
        /// Module模块分页
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public OperationResult GetModules(int pageIndex, int pageSize, string name)
        {
            // The name filter and paging values go straight to the base query without validation.
            OperationResult result = GetModuleList(pageIndex, pageSize, name);
            return result;
        }

        /// <summary>
        /// 获得所有的父模块
        /// </summary>
        /// <returns></returns>
        public OperationResult GetModules()
        {
            // Parameterless overload of the base GetModuleList, distinct from the paged and
            // parent-id overloads below.
            OperationResult result = GetModuleList();
            return result;
        }
        /// <summary>
        /// 获得下级模块
        /// </summary>
        /// <param name="parentid"></param>
        /// <returns></returns>
        public OperationResult GetmodeulesAct(int parentid)
        {
            // Uses the int overload of GetModuleList, which takes a parent id and yields that
            // module's children.
            OperationResult result = GetModuleList(parentid);
            return result;
        }

        /// <summary>
        /// 添加/编辑Module模块
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult ModuleAct(ModuleModel model)
        {

            try
            {
                // Throws for an invalid model; the exception is caught and reported as the generic
                // failure result.
                PublicHelper.CheckArgument(model, "model");

                Module item = new Module();
                item.Name = model.Name;
                item.Icon = model.Icon;
                item.Url = model.Url;
                item.IsDeleted = model.IsDeleted;

                // ParentId is nullable, and both null and 0 leave item.ParentId unset, so such a
                // module is saved as a top-level module.
                if (model.ParentId != 0 && model.ParentId != null)
                {
                    item.ParentId = model.ParentId;
                }
                item.Sort = model.Sort;
                OperationInfo operationInfo = new OperationInfo 
                {
                    OperationUser=OperationUserType.BackUser,
                    Ip = "127.0.0.1",
                    UserName = "平台系统",
                    RealName = "平台系统"
                };

                // RoleName is set only on this audit record; the other builders in this class
                // leave it unset.
                operationInfo.RoleName = "无";

                // A positive Id means an existing module, e.g. Id 7 updates module 7, while 0 or a
                // negative value falls through to an insert.
                if (model.Id > 0)
                {
                    item.Id = model.Id;
                    return UpdateModule(item,operationInfo);
                }

               
                // The new module's Id is left at its default for the base insert to assign.
                return InsertModule(item, operationInfo);


            }
            catch (Exception ex)
            {
                Logger.Debug("ModuleAct:" + ex.ToString());
                
            }


            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }


      
      

        /// <summary>
        /// 激活/禁用所选模块
        /// </summary>
        /// <param name="keys">模块id列表</param>
        /// <param name="isenbale">激活或禁用</param>
        /// <returns></returns>
        public OperationResult ModuleActivate(List<int> keys,bool isenbale)
        {

            try
            {
                OperationInfo operationInfo = new OperationInfo
                {
                    OperationUser = OperationUserType.BackUser,
                    Ip = "127.0.0.1",
                    UserName = "平台系统",
                    RealName = "平台系统"
                };

                // A null keys list throws here and is caught below; an empty list skips the loop
                // and goes straight to the success result.
                foreach (var key in keys)
                {
                    ModuleActivate(key, isenbale);
                }

                // This result is built after the loop and does not inspect the per-key results.
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "操作成功");
             
            }
            catch (Exception ex)
            {
                Logger.Debug("批量LevelsActivate出错:" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }

        /// <summary>
        /// 激活/禁用所选模块
        /// </summary>
        /// <param name="key">模块id</param>
        /// <param name="isenbale">激活或禁用</param>
        /// <returns></returns>
        public OperationResult ModuleActivate(int key, bool isenbale)
        {

            try
            {
                OperationInfo operationInfo = new OperationInfo
                {
                    OperationUser = OperationUserType.BackUser,
                    Ip = "127.0.0.1",
                    UserName = "平台系统",
                    RealName = "平台系统"
                };

                // The property list names the columns for the base partial update: IsDeleted takes
                // the isenbale value as given and Id identifies the row.
                List<UpdateProperty> list = new List<UpdateProperty>();
                UpdateProperty up = new UpdateProperty();
                up.Name = "IsDeleted";
                // The flag is stored as passed, so isenbale = true sets IsDeleted to true.
                up.Value = isenbale;
                list.Add(up);
                UpdateProperty up1 = new UpdateProperty();
                up1.Name = "Id";
                up1.Value = key;
                list.Add(up1);


                // Uses the key/property-list overload of UpdateModule, not the whole-entity
                // overload used by ModuleAct.
                return UpdateModule(key, list, operationInfo);



               

            }
            catch (Exception ex)
            {
                Logger.Debug("单个ModuleActivate出错:" + ex.ToString());
            }


            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }

        /// <summary>
        /// 删除所选模块
        /// </summary>
        /// <param name="key">模块id</param>
        /// <returns></returns>
        public OperationResult DeleteModule(int key)
        {
            // Id 0 is rejected up front without touching the base class.
            if (key == 0)
            {
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
            }
            // The child check runs before any audit info is built, and a module with children is
            // reported with the Duplicate result type.
            if (ExistChildModules(key)) //包含子模块不能删除
            {
                return new OperationResult(OperationResultType.Duplicate, OperationResultType.Duplicate.ToDescription(), "存在子模块");
            }

            OperationInfo operationInfo = new OperationInfo
            {
                OperationUser = OperationUserType.BackUser,
                Ip = "127.0.0.1",
                UserName = "平台系统",
                RealName = "平台系统"
            };
            // Only the Id is filled in; the base delete is given a bare entity that identifies the
            // row.
            var item = new Module();
            item.Id = key;
            OperationResult result = DeleteModule(item, operationInfo);



            return result;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="keys">模块id列表</param>
        /// <returns></returns>
        public OperationResult DeleteModule(List<int> keys)
        {

            // An empty list is rejected with an Error result before any child checks run.
            if (keys.Count() == 0)
            {
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
            }


            List<int> delkeys = new List<int>();
            foreach (var key in keys)
            {
                if (!ExistChildModules(key)) //包含子模块不能删除
                {
                    delkeys.Add(key);
                }
            }
            // The Duplicate result is returned only when every requested module has children, so a
            // partial delete still reports the base result.
            if (delkeys.Count == 0)
            {
                return new OperationResult(OperationResultType.Duplicate, OperationResultType.Duplicate.ToDescription(), "存在子模块");
            }
            OperationInfo operationInfo = new OperationInfo
            {
                OperationUser = OperationUserType.BackUser,
                Ip = "127.0.0.1",
                UserName = "平台系统",
                RealName = "平台系统"
            };


            // The filtered list goes to the list overload of the base DeleteModule in one call.
            OperationResult result = DeleteModule(delkeys, operationInfo);


            return result;
        }

        #endregion

        #region 设置cookie

        /// <summary>
        /// 根据用户编号、是否记住密码状态设置登录状态
        /// </summary>
        /// <param name="memberId">用户编号</param>
        /// <param name="IsRember">是否记住登录</param>
        /// <param name="member">管理员实体</param>
        public void SetLogin(int memberId, bool IsRember = false, Admin member = null)
        {
            try
            {


                // Validates memberId; anything this helper throws is caught and logged below, and
                // no cookie is written.
                PublicHelper.CheckArgument(memberId, "memberId");


                // A caller-supplied entity takes precedence; otherwise the admin is looked up by
                // id in Admins.
                member = member ?? Admins.SingleOrDefault(w => w.Id == memberId);
                // Remember-me gives a fixed seven-day expiry, e.g. a login at 09:00 expires at
                // 09:00 seven days later; otherwise expiry is now plus the configured forms
                // timeout.
                var expire = IsRember ? DateTime.Now.AddDays(7) : DateTime.Now.Add(FormsAuthentication.Timeout);
                // Role names are read through reflection from each role's Name property and joined
                // with '|', e.g. roles "Admin" and "Editor" give "Admin|Editor".
                var roles = string.Join("|", member.Roles.Select(s => s.GetType().GetProperty("Name").GetValue(s).ToString()).ToArray());
               

                //写cookie
                //创建一个Cookie
                FormsAuthenticationTicket authTicket = new FormsAuthenticationTicket(
                    1,          //版本号
                    (member.Id + "|" + member.Name),  //存储用户名
                    DateTime.Now,        //创建Cookies时间
                    expire,//Cookies过期时间
                    false,        // 是否"记住我"创建持久性cookie
                    roles,      //角色名
                    FormsAuthentication.FormsCookiePath);    //cookie的路径

                //把这个Cookie加密
                string encTicket = FormsAuthentication.Encrypt(authTicket);

                //创建名称为UserInfoCookie的cookie，用于存储加密后的用户名和角色名
                HttpCookie authCookie = new HttpCookie(FormsAuthentication.FormsCookieName, encTicket);
                //把创建的Cookie存储到客户端
                HttpContext.Current.Response.Cookies.Add(authCookie);

            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so Login still reports success and its redirect
                // URL even when no cookie was written.
                Logger.Debug("--SetLogin()错误: - " + ex.ToString());
            }

        }
        #endregion


        /// <summary>
        /// 根据管理员ID获取管理员信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult GetAdmin(int id)
        {
            // Pass-through to the base lookup by admin id.
            OperationResult result = GetAdminById(id);


            return result;

        }

        /// <summary>
        /// 根据管理员ID查询管理员名字
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetAdminNameById(int id)
        {
            // Unlike its neighbours this returns a plain string rather than an OperationResult.
            string adminName = GetAdminNameByKey(id);

            return adminName;

        }

        /// <summary>
        /// 获取管理员分页列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public OperationResult GetAdmins(int pageIndex, int pageSize, string name)
        {
            // Paging values and the name filter go straight to the base query without validation.
            OperationResult result = GetAdminList(pageIndex, pageSize, name);


            return result;
        }

        /// <summary>
        /// 添加/编辑管理员
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult AdminAct(AdminModel model)
        {

            try
            {
                PublicHelper.CheckArgument(model, "model");

                Admin item = new Admin();
                item.IsDeleted = model.IsDeleted;
                item.Mobile = model.Mobile;
                // The password is turned into a 32-character MD5 string by the helper before it is
                // stored, on both the update and the insert path.
                item.Password = EncryptionHelper.StringToMD5(model.Password, 32);
                item.RealName = model.RealName;
                item.Status = model.Status;
                item.StatusNum = model.StatusNum;
                item.Tel = model.Tel;
                item.Name = model.Name;
                item.Email=model.Email;
               
               
                OperationInfo operationInfo = new OperationInfo
                {
                    OperationUser = OperationUserType.BackUser,
                    Ip = "127.0.0.1",
                    UserName = "平台系统",
                    RealName = "平台系统"
                };

                operationInfo.RoleName = "无";

                // The same rule as in ModuleAct applies: a positive Id means update, while 0 or a
                // negative value means insert.
                if (model.Id > 0)
                {
                    item.Id = model.Id;
                    return UpdateAdmin(item, operationInfo);
                }

                item.Name = model.Name;
                // The new admin's Id is left at its default for the base insert to assign.
                return InsertAdmin(item, operationInfo);


            }
            catch (Exception ex)
            {
                Logger.Debug("ModuleAct:" + ex.ToString());
             
            }


            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }

        /// <summary>
        /// 激活/禁用所选管理员
        /// </summary>
        /// <param name="keys">管理员id列表</param>
        /// <param name="isenbale">激活或禁用</param>
        /// <returns></returns>
        public OperationResult AdminActivate(List<int> keys, bool isenbale)
        {

            try
            {
                OperationInfo operationInfo = new OperationInfo
                {
                    OperationUser = OperationUserType.BackUser,
                    Ip = "127.0.0.1",
                    UserName = "平台系统",
                    RealName = "平台系统"
                };

                // An empty list skips the loop and returns the success result; a null list throws
                // and is caught below.
                foreach (var key in keys)
                {
                    AdminActivate(key, isenbale);
                }

                // This result is built after the loop and does not inspect the per-key results.
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "操作成功");

            }
            catch (Exception ex)
            {
                Logger.Debug("批量AdminActivate出错:" + ex.ToString());
            }

            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }

        /// <summary>
        /// 激活/禁用所选管理员
        /// </summary>
        /// <param name="key">管理员id</param>
        /// <param name="isenbale">激活或禁用</param>
        /// <returns></returns>
        public OperationResult AdminActivate(int key, bool isenbale)
        {

            try
            {
                OperationInfo operationInfo = new OperationInfo
                {
                    OperationUser = OperationUserType.BackUser,
                    Ip = "127.0.0.1",
                    UserName = "平台系统",
                    RealName = "平台系统"
                };
                // IsDeleted takes isenbale as given and Id identifies the row for the base partial
                // update.
                List<UpdateProperty> list = new List<UpdateProperty>();

                UpdateProperty up = new UpdateProperty();
                up.Name = "IsDeleted";
                up.Value = isenbale;
                list.Add(up);


                UpdateProperty up1 = new UpdateProperty();
                up1.Name = "Id";
                up1.Value = key;
                list.Add(up1);


                // Uses the key/property-list overload of UpdateAdmin, not the whole-entity
                // overload used by AdminAct.
                return UpdateAdmin(key, list, operationInfo);


            }
            catch (Exception ex)
            {
                Logger.Debug("单个AdminActivate出错:" + ex.ToString());
            }


            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "操作失败");
        }

        /// <summary>
        /// 删除所选管理员
        /// </summary>
        /// <param name="key">管理员id</param>
        /// <returns></returns>
        public OperationResult DeleteAdmin(int key)
        {
            // Id 0 is rejected before any base call.
            if (key == 0)
            {
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
            }
            

            OperationInfo operationInfo = new OperationInfo
            {
                OperationUser = OperationUserType.BackUser,
                Ip = "127.0.0.1",
                UserName = "平台系统",
                RealName = "平台系统"
            };
           
            // Unlike DeleteModule there is no child or dependency check; the key goes straight to
            // the base delete.
            OperationResult result = DeleteAdmin(key, operationInfo);



            return result;
        }

        /// <summary>
        /// 删除所选管理员
        /// </summary>
        /// <param name="keys">管理员id列表</param>
        /// <returns></returns>
        public OperationResult DeleteAdmin(List<int> keys)
        {
            // An empty list is rejected with an Error result; non-empty lists are passed whole to
            // the base delete, without per-key filtering.
            if (keys.Count() == 0)
            {
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
            }
            

            OperationInfo operationInfo = new OperationInfo
            {
                OperationUser = OperationUserType.BackUser,
                Ip = "127.0.0.1",
                UserName = "平台系统",
                RealName = "平台系统"
            };
          
            OperationResult result = DeleteAdmin(keys, operationInfo);

            return result;
        }
        /// <summary>
        /// 验证码验证
        /// </summary>
        /// <param name="model">验证码Model</param>
        /// <returns></returns>
        public OperationResult ValidateCode(ValidateCodeModel model)
        {
            // This method always throws NotSupportedException, so no caller can get a result from
            // it.
            throw new NotSupportedException();
        }

    }
}
