/*
 * Acts as the site-facing account service: it is exported through MEF as IAccountUserSiteService
 * and inherits its data access from AccountMemberCoreService. Most public methods pass their
 * arguments straight to an inherited method. The write operations first build an OperationInfo
 * audit record, usually with operator 1, a loopback IP and the fixed platform user name, and then
 * call the inherited insert, update or delete. Many of them catch any exception, log it through
 * Logger.Debug and return a ParameterError OperationResult, so callers must check ResultType
 * rather than expect exceptions. Login, balance changes, withdraw and top-up approval, point
 * awards and red-packet grants read an entity, change it in memory and save it back through the
 * base update methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Common.Extensions;
using System.Linq.Expressions;
using MeltaRo.P2P.Site.Models;
using MeltaRo.P2P.Site.Models.Background;
using MeltaRo.P2P.Site.Models.Default;
using MeltaRo.P2P.Site.Models.Default.Account;
using MeltaRo.P2P.Data.Model.Support;
using MeltaRo.P2P.Site.Models.Supports;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Site.IServices;
using MyEnum = MeltaRo.P2P.Common.MyEnum;


namespace MeltaRo.P2P.Site.Services
{
    /// <summary>
    /// 时间：2015/5/20 15:37:59
    /// 备注：会员服务实现
    /// </summary>
    [Export(typeof(IAccountUserSiteService))]
    internal class AccountUserSiteService : AccountMemberCoreService, IAccountUserSiteService
    {

        /// <summary>
        /// Filled by MEF property injection because of [Import]; it is null until composition runs.
        /// In this class it is read only by UserWithdrawAct, which asks it for the admin name of id
        /// 1.
        /// </summary>
        [Import]
        protected IAccountAdminSiteService _IAccountAdminSiteService
        {
            get;
            set;
        }
        /// <summary>
        /// Also injected by MEF. AddUserRedPacket(int) uses it to read the default SysSetting row,
        /// which holds the red-packet switch and the grant configuration string.
        /// </summary>
        [Import]
        protected ISettingSiteService _ISettingSiteService
        {
            get;
            set;
        }
        /// <summary>
        /// 获取会员资金流水日志
        /// </summary>
        /// <param name="model">传入模型</param>
        /// <returns></returns>
        public OperationResult GetChangeAssetsLogs(int pageIndex, int pageSize, string name, int catalog)
        {
            // Paging arguments, the name filter and catalog go to the inherited
            // GetChangeAssetsLogList unchanged. Its OperationResult, including a failure, is
            // returned as is.
            var result = GetChangeAssetsLogList(pageIndex, pageSize, name, catalog);
            return result;
        }

        /// <summary>
        /// 根据ID获取资金流水日志
        /// </summary>
        /// <param name="model">传入模型</param>
        /// <returns></returns>
        public OperationResult GetChangeAssetsLogItemById(Guid id)
        {
            // Looks the log entry up by its Guid key through the inherited GetChangeAssetsLogById.
            // This method adds no handling of its own for an unknown id.
            var result = GetChangeAssetsLogById(id);
            return result;
        }


        /// <summary>
        /// 后台查看会员资金明细
        /// </summary>
        /// <param name="model">传入模型</param>
        /// <returns></returns>
        public OperationResult GetChangeAssetsLogsItemByuserId(int userid, int pageindex, int pagesize, int type, string startime, string endtime)
        {
            // startime and endtime stay strings here and go to the base method without parsing.
            // How empty or malformed values are treated is decided there.
            return GetAssetsLogsItemByuserId(userid, pageindex, pagesize, type, startime, endtime);           
        }

        /// <summary>
        /// 增加资金流水日志
        /// </summary>
        /// <param name="model">传入模型</param>
        /// <returns></returns>
        public OperationResult ChangeAssetsLogInsert(ChangeAssetsLog m)
        {
            // Any exception thrown while building the audit info or inserting is logged and turned
            // into the ParameterError result at the end, so this method does not throw.
            try
            {
                // Unlike most writes in this class, the IP comes from CombHelper.GetIP rather than
                // the loopback literal. The operator is fixed to id 1 with role "--".
                var info = new OperationInfo()
                {
                    OperationUser = 1,
                    Ip = CombHelper.GetIP(),
                    UserName = "平台系统",
                    RealName = "平台系统",
                    RoleName = "--"
                };

                // The inherited insert's result is returned directly, so a non-success result from
                // it reaches the caller unchanged.
                return InsertChangeAssetsLog(m, info);
            }
            catch (Exception ex)
            {
                Logger.Debug("ChangeAssetsLogInsert is error:" + ex.ToString());
            }
            // Reached only when the try block threw, because every path inside it returns.
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }
        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult UserLogin(UserLoginModels model)
        {
            // Validates the model before any field is read. This method has no try/catch, so
            // anything CheckArgument, Member or SetLogin raises reaches the caller.
            PublicHelper.CheckArgument(model, "model");
            // OperationUser is 0 here, unlike the fixed 1 used by the admin-side writes. The login
            // name fills both UserName and RealName, and the IP comes from the submitted model.
            var info = new OperationInfo() {
                Ip=model.Ip,
                UserName=model.Name,
                OperationUser=0,
                RealName=model.Name
            };
            // A transient Users object carries only Name and the password exactly as submitted.
            // Any hashing or comparison happens in the inherited Member method.
            var result= Member(new Users()
            {
                Name = model.Name,
                Password = model.Password
            },info);
            // A cookie is written only on Success. Any other result type goes back to the caller
            // untouched, so a failed login leaves no cookie.
            if(result.ResultType==OperationResultType.Success)
            {
                // This is a direct cast, so a successful result whose AppendData is not a Users
                // instance throws InvalidCastException here instead of yielding null.
                var m = (Users)result.AppendData;
                // The loaded entity is handed on so SetLogin can skip its own lookup in Members.
                // IsRember decides between the 7-day and the default expiry.
                SetLogin(m.Id, model.IsRember, m);
            }
            return result;       
        }
        /// <summary>
        /// 获取数量
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public int GetUserCount(Expression<Func<Users, bool>> where)
        {
            // The base prefix is required: this method has the same signature, and without the
            // prefix the call would bind to itself and recurse until the stack overflows.
            return base.GetUserCount(where);
        }
        /// <summary>
        /// 判断当前银行卡账号是否重复
        /// </summary>
        /// <param name="userBankNum"></param>
        /// <param name="bankId"></param>
        /// <param name="Uid"></param>
        /// <returns></returns>
        public bool UserBankIsRepeat(string userBankNum, int bankId, int Uid)
        {
            // Same-signature forward. The base prefix keeps the call from resolving back to this
            // method.
            return base.UserBankIsRepeat(userBankNum, bankId, Uid);
        }
        /// <summary>
        /// 获取用户Id
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public string GetUserIDByName(string userName)
        {
            // Returns the id as a string, in whatever form the base method produces it. It keeps
            // the same signature as the inherited method.
            return base.GetUserIDByName(userName);
        }
        /// <summary>
        /// 银行账户
        /// </summary>
        /// <param name="userBankId"></param>
        /// <returns></returns>
        public OperationResult UserBankDel(int userBankId)
        {
            // Single-card delete with no owner check. The id is wrapped in a one-element list
            // because the inherited DeleteUserBank overload used here takes a list.
            var info = new OperationInfo() {
                OperationUser = 1,
                Ip = CombHelper.GetIP(),
                UserName = "平台系统",
                RealName = "平台系统",
                RoleName = "--"
            };
            // Builds the one-element list expected by the list-taking DeleteUserBank overload.
            var list = new List<int>();
            list.Add(userBankId);
            return base.DeleteUserBank(list, info);
        }
        /// <summary>
        ///  c --(判断传过来的的用户ID和银行卡ID是否正确)
        /// </summary>
        /// <param name="userBankId"></param>
        /// <returns></returns>
        public OperationResult UserBankDel(int userBankId, int userId)
        {
            // Uses the same fixed operator record as the single-id overload, but calls the two-key
            // base overload so the user id travels with the card id.
            var info = new OperationInfo()
            {
                OperationUser = 1,
                Ip = CombHelper.GetIP(),
                UserName = "平台系统",
                RealName = "平台系统",
                RoleName = "--"
            };
            // Whether a card that belongs to another user is refused depends on this inherited
            // overload, not on any check here.
            return base.DeleteUserBank(userBankId, userId, info);
        }
        /// <summary>
        /// 查询积分日志
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public OperationResult GetPointLogDate(Expression<Func<UserPointLog, bool>> where, int pageIndex, int pageSize, out int Total)
        {
            // The out parameter Total is assigned by the base call. Callers get the full row count
            // alongside the page in the result.
            return base.GetPointLogDate(where, pageIndex, pageSize, out Total);
        }
        /// <summary>
        /// 查询积分
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public OperationResult GetPointDate(Expression<Func<UserPoint, bool>> where, int pageIndex, int pageSize, out int Total)
        {
            // Same pattern as the point-log query: the page is in the result and Total receives
            // the full count.
            return base.GetPointDate(where, pageIndex, pageSize, out Total);
        }
        /// <summary>
        /// 获取支出金额的分页数据
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="total"></param>
        /// <returns></returns>
        public OperationResult GetChangeAssetsLogPageDate(Expression<Func<ChangeAssetsLog, bool>> where, int pageIndex, int pageSize, out int Total)
        {
            // The where expression stays an expression tree, so the base can translate it into a
            // query instead of filtering in memory.
            return base.GetChangeAssetsLogPageDate(where, pageIndex, pageSize, out Total);
        }
        /// <summary>
        /// 设置登录cookie
        /// </summary>
        /// <param name="memberId"></param>
        public void SetLogin(int memberId, bool IsRember=false,Users member=null)
        {
            // Trace marker on entry. Because failures below are only logged, these markers help
            // show whether the method ran at all.
            Logger.Comment("SetLogin方法进来...");
            // Everything in the method, including member lookup and cookie writing, sits inside
            // this try. A failure such as no HttpContext, or no member found (member.Id throws
            // NullReferenceException), is only logged. The caller gets no sign that no cookie was
            // set.
            try
            {
                //检查参数
                PublicHelper.CheckArgument(memberId, "memberId");

                //检查当前会员存在
                Logger.Comment("SignInHistories转积分方法....1");
                Logger.Comment("SignInHistories转积分方法....2");
                // The caller-supplied member is reused when present. Otherwise Members is queried
                // by id: SingleOrDefault returns null for no match and throws for more than one.
                if (member == null)
                    member = Members.SingleOrDefault(w => w.Id == memberId);

                //设置cookie验证票
                DateTime dt;
                // "Remember me" fixes the ticket expiry at 7 days from now. Otherwise it uses
                // FormsAuthentication.Timeout from configuration; with a 30-minute timeout the
                // ticket ends 30 minutes after login.
                if (IsRember)
                {
                    dt = DateTime.Now.AddDays(7);
                }
                else
                {
                    dt = DateTime.Now.Add(System.Web.Security.FormsAuthentication.Timeout);
                }
                // Ticket version 1; its name packs id and login name as "Id|Name", for example
                // "42|alice". Code that reads the ticket must split on '|'. isPersistent is true,
                // user data is empty, and the path matches the configured forms cookie path.
                var ticket = new System.Web.Security.FormsAuthenticationTicket(
                     1, member.Id + "|" + member.Name, DateTime.Now, dt, true, "",
                   System.Web.Security.FormsAuthentication.FormsCookiePath);

                // The cookie uses the configured forms cookie name and holds the encrypted ticket.
                // Expires is not set on the HttpCookie, so the browser keeps it as a session
                // cookie; the ticket's own expiry is checked when it is decrypted.
                var cookie = new System.Web.HttpCookie(
                    System.Web.Security.FormsAuthentication.FormsCookieName,
                    System.Web.Security.FormsAuthentication.Encrypt(ticket));

                // Needs an active request; outside one, HttpContext.Current is null and the
                // resulting exception is caught and logged below.
                System.Web.HttpContext.Current.Response.Cookies.Add(cookie);

            }
            catch (Exception ex)
            {
                // Errors are logged with the full exception text and not rethrown.
                Logger.Debug("--SetLogin()错误: - " + ex.ToString());
            }
        }
        /// <summary>
        /// 用户注册ajax验证用户名
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult UserRegister(string name)
        {
            // Returns the inherited lookup by user name unchanged. A found record versus a
            // not-found result is what tells the registration check whether the name is taken.
            return base.GetMemberByUserName(name);
        }
        /// <summary>
        /// 查询全部数据
        /// </summary>        
        /// <returns>数据集对象</returns>
        public OperationResult GetAllUserList(int pageIndex, int pageSize, string name)
        {
            // Paged list filtered by name, taken from the inherited GetUserList overload with the
            // same three parameters.
            var result = base.GetUserList(pageIndex, pageSize, name);
            return result;
        }
        public OperationResult GetAllDisableUserList(int pageIndex, int pageSize, string name)
        {
            // Same paging and name arguments as the active-user list, but sent to the inherited
            // GetAllDisableUsers.
            var result = base.GetAllDisableUsers(pageIndex, pageSize, name);
             
            return result;
        }
        /// <summary>
        /// 查询全部数据 不分页
        /// </summary>
        /// <returns></returns>
        public OperationResult GetExtUserList(int pageIndex, int pageSize, string name)
        {
            // Calls exactly the same paged base overload as GetAllUserList(pageIndex, pageSize,
            // name), so both methods return the same data.
            var result = base.GetUserList(pageIndex, pageSize, name);
            return result;
        }

        /// <summary>
        /// 查询全部数据
        /// </summary>        
        /// <returns>数据集对象</returns>
        public OperationResult GetAllUserList()
        {
            // The parameterless overload; how much is returned and in what order is decided by the
            // inherited GetUserList().
            var result = base.GetUserList();
            return result;
        }
        /// <summary>
        /// 授权借口实现
        /// </summary>
        /// <returns>列表</returns>
        public virtual OperationResult GetUserList(string source , string name="")
        {
            // Declared virtual, so a subclass can replace it. The default empty name goes to the
            // base call as an empty string, not null.
            return base.GetUserList(source, name);
        }
        /// <summary>
        /// 根据id查询
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public OperationResult GetUserItemById(int id)
        {
            // Returns the inherited by-id result as is; for a missing id, AppendData is whatever
            // the base leaves there. Other methods here cast that AppendData to Users.
            var result = base.GetUserById(id);
            return result;
        }
        /// <summary>
        /// 根据条件统计
        /// </summary>
        /// <param name="where"></param>
        /// <param name="sum"></param>
        /// <returns></returns>
        public decimal GetUserData(Expression<Func<MeltaRo.P2P.Data.Model.User.Users, bool>> where, Expression<Func<MeltaRo.P2P.Data.Model.User.Users, decimal>> sum)
        {
            // Both expressions go to the base: rows matching where are totalled over the sum
            // selector, and the decimal comes back directly rather than wrapped in an
            // OperationResult.
            return base.GetUserData(where, sum);
        }
        /// <summary>
        /// 根据条件统计
        /// </summary>
        /// <param name="where"></param>
        /// <param name="sum"></param>
        /// <returns></returns>
        public decimal GetUserPayData(Expression<Func<MeltaRo.P2P.Data.Model.User.UserPay, bool>> where, Expression<Func<MeltaRo.P2P.Data.Model.User.UserPay, decimal>> sum)
        {
            // Same filter-and-sum shape as GetUserData, but over UserPay rows.
            return base.GetUserPayData(where, sum);
        }
        /// <summary>
        /// 累计提现
        /// </summary>
        /// <param name="where"></param>
        /// <param name="sum"></param>
        /// <returns></returns>
        public decimal GetUserWithdrawData(Expression<Func<MeltaRo.P2P.Data.Model.User.UserWithdraw, bool>> where, Expression<Func<MeltaRo.P2P.Data.Model.User.UserWithdraw, decimal>> sum)
        {
            // Same filter-and-sum shape over UserWithdraw rows; the selector chooses which amount
            // column is added up.
            return base.GetUserWithdrawData(where, sum);
        }
        /// <summary>
        /// 根据name查询
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public OperationResult GetUserByName(string name)
        {
            // Passes the name to the inherited GetUserByName. The base prefix keeps it from
            // calling this identically named method.
            var result = base.GetUserByName(name);
            return result;
        }

        /// <summary>
        /// 发送手机验证码时验证手机号是否存在
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public OperationResult GetUserItemByPhone(string mobile)
        {
            // Delegates to the inherited GetUserByMobile; the result shows whether a user with
            // that mobile number exists.
            var result = base.GetUserByMobile(mobile);
            return result;
        }

        ///  <summary>
        /// 根据Id查找用户名
        ///  </summary>
        ///  <param name="id"></param>
        ///  <returns></returns>
        public string GetUserNameById(int id)
        {
            // Returns the bare user name string from the inherited GetUserNameByKey.
            // UserWithdrawAct also uses that base method to fill a withdraw record.
            var result = base.GetUserNameByKey(id);
            return result;            
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="m">User模型</param>
        /// <returns>操作结果</returns>
        public OperationResult Changepwd(int userid,string pwd,string type)
        {
            // Exceptions from building the update or from UpdateUsers are logged and mapped to the
            // ParameterError result below.
            try
            {
                // Fixed audit record: operator 1, loopback IP and the platform name for both name
                // fields. Many write methods below build the same record.
                var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };                
                var properties = new List<UpdateProperty>();
                // type is used as the property name, so the caller picks which column receives
                // pwd, such as Password or TakeMoneyPassword. The value is stored exactly as
                // passed, with no hashing here, unlike UserAct(UsersModel), which MD5-hashes.
                properties.Add(new UpdateProperty() { Name = type, Value = pwd });
                // The Id property travels in the list along with the key argument. Every partial
                // update in this class follows this pattern.
                properties.Add(new UpdateProperty() { Name = "Id", Value = userid });
                // Only the named properties are sent. Other columns of the user row are not part
                // of this update.
                var result = base.UpdateUsers(userid, properties, info);
                return result;
            }
            catch (Exception ex)
            {
                Logger.Debug("changepwd方法" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }

        /// <summary>
        /// 授权借口实现
        /// 启用和禁用注册用户 包括手机和邮箱激活
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        public OperationResult UserActivate(int key, bool isenbale)
        {
            // Same catch-and-log shape as Changepwd: any exception gives the ParameterError
            // result.
            try
            {
                var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
                var updateproperties = new List<UpdateProperty>();
                // The isenbale argument is written to IsDeleted as given, with no inversion.
                // Whatever a caller passes becomes the stored IsDeleted value.
                updateproperties.Add(new UpdateProperty() { Name = "IsDeleted", Value = isenbale });
                updateproperties.Add(new UpdateProperty() { Name = "Id", Value = key });
                // Partial update keyed by the user id. The UpdateUsers result is returned
                // unchanged.
                var result = base.UpdateUsers(key, updateproperties, info);
                return result;
            }
            catch (Exception ex)
            {
                Logger.Debug("单个UserActivate出错:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }

        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        public OperationResult UserSendEmail(int uid,string m)
        {
            try
            {
                var model = base.GetUserById(uid).AppendData as Users;
                var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
                return new OperationResult(OperationResultType.Success,OperationResultType.Success.ToDescription(), "操作成功");
            }
            catch (Exception ex)
            {
                Logger.Debug("UserSendEmail出错:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }

        /// <summary>
        /// 实名认证请求
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        public OperationResult UserRealNameAct(int uid, RealNameModel m)
        {
            try
            {
                // If the id is unknown, the "as" cast yields null and the next assignment throws.
                // That exception is caught, and the method returns ParameterError.
                var model = base.GetUserById(uid).AppendData as Users;
                model.Address = m.Address;
                model.Hail = m.Address;
                // Both ID images are replaced only when a new path is supplied, so a resubmission
                // without uploads keeps the stored images.
                if (!string.IsNullOrEmpty(m.IDImg)) model.IDImg = m.IDImg;
                if (!string.IsNullOrEmpty(m.IDImgReverse)) model.IDImgReverse = m.IDImgReverse;
                // Type, number and real name are always overwritten, even with empty values from
                // the model.
                model.IDType = m.IDType;
                model.IDNum = m.IDNum;
                model.RealName = m.RealName;
                // An empty or null Sex gives SexNum 3; any other value must parse as an int. "2"
                // gives 2, while "x" throws FormatException, which is caught below.
                model.SexNum = string.IsNullOrEmpty(m.Sex)?3:int.Parse(m.Sex);
                var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
                // The result of UpdateUsers is not inspected. The method reports success whenever
                // no exception is thrown.
                base.UpdateUsers(model, info);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "操作成功");
            }
            catch (Exception ex)
            {
                Logger.Debug("UserRealNameAct出错:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }

        /// <summary>
        /// 启用和禁用注册用户 包括手机和邮箱激活
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        public OperationResult UserActivate(List<int> keys, bool isenbale)
        {
            try
            {
                var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
                // Each id goes through the single-key overload. That overload catches its own
                // exceptions and its result is discarded here, so the batch reports success even
                // if some items failed. A null list throws on enumeration and gives
                // ParameterError.
                foreach (var m in keys)
                {
                    UserActivate(m, isenbale);
                }
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "操作成功");
            }
            catch (Exception ex)
            {
                Logger.Debug("批量UserActivate出错:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }

        /// <summary>
        /// 实名认证
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        public OperationResult UserRealNameActivate(int key, bool isenbale)
        {
            try
            {
                var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
                var updateproperties = new List<UpdateProperty>();
                // Sets IsRealName to the given flag through a partial update, in the same shape as
                // UserActivate.
                updateproperties.Add(new UpdateProperty() { Name = "IsRealName", Value = isenbale });
                updateproperties.Add(new UpdateProperty() { Name = "Id", Value = key });
                var result = base.UpdateUsers(key, updateproperties, info);
                return result;
            }
            catch (Exception ex)
            {
                Logger.Debug("批量UserRealNameActivate出错:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }

        /// <summary>
        /// 实名认证
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        public OperationResult UserRealNameActivate(List<int> keys, bool isenbale)
        {
            try
            {
                var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
                foreach (var m in keys)
                {
                    // Same batch shape: each per-id result is ignored, and only an exception
                    // outside the per-id calls, such as a null list, produces ParameterError.
                    UserRealNameActivate(m, isenbale);
                }
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "操作成功");
            }
            catch (Exception ex)
            {
                Logger.Debug("批量UserRealNameActivate出错:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }

        /// <summary>
        /// 更改用户
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult UserAct(Users model)
        {
            try
            {
                var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
                // The Id decides the path: a positive Id updates the existing row, while 0 or a
                // negative Id inserts a new one.
                return model.Id > 0 ? base.UpdateUsers(model, info) : base.InsertUsers(model, info);
            }
            catch (Exception ex)
            {
                Logger.Debug("UserAct is Error:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }

        public OperationResult UserAct(UsersModel model)
        {
            try
            {
                // Model validation is inside the try, so a rejected model is logged and returned
                // as ParameterError rather than thrown.
                PublicHelper.CheckArgument(model, "model");
                // A fresh Users entity is filled field by field from the form model; fields not
                // copied stay at their defaults on the entity that is saved.
                var m = new Users();
                m.AddDate=model.OperationTime;
                m.Tel = model.Tel;     
                m.TotalMoney=model.TotalMoney;
                m.UserLeavl = model.UserLeavl;
                m.RealName = model.RealName;
                // An empty password stays empty. Any other value is stored as a 32-character MD5
                // hex string from EncryptionHelper.
                m.Password = model.Password == "" ? "" : EncryptionHelper.StringToMD5(model.Password, 32);
                m.Mobile = model.Mobile;
                m.FrozenMoney = model.FrozenMoney;
                m.IsDeleted = model.IsDeleted;
                m.IsMobile = model.IsMobile;
                m.IsEmail = model.IsEmail;
                m.Quota = model.Quota;
                m.Age = model.Age;
                m.Name = model.Name;
                m.RealName = model.RealName;
                m.StatusNum = model.StatusNum;
                m.AvailableMoney = model.AvailableMoney;
                m.Credit = model.Credit;
                m.AddDate =DateTime.Now;
                m.Email = model.Email;
                m.Status = model.Status;
                m.UpExtendUserId = model.UpExtendUserId;
                // The model's Type property maps to the entity's UType column.
                m.UType = model.Type;
                m.TakeMoneyPassword = model.Password == "" ? "" : EncryptionHelper.StringToMD5(model.Password, 32);                

                // Here the audit IP is taken from the model, not the loopback literal.
                var info = new OperationInfo() { OperationUser = 1, Ip = model.Ip, UserName = "平台系统", RealName = "平台系统" };
                // A positive Id means update with the freshly built entity; otherwise the entity
                // is inserted without an Id.
                if (model.Id > 0)
                {
                    m.Id = model.Id;
                    return base.UpdateUsers(m, info);
                }
                else
                    return base.InsertUsers(m, info);
            }
            catch (Exception ex)
            {
                Logger.Debug("UserAct:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }
        /// <summary>
        /// 会员账户让资金从可用到冻结
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="money"></param>
        /// <returns>true:操作成功,false:操作失败</returns>
        public bool UserMoneyAct(int userid, decimal money)
        {
            // Moves money from available to frozen. For example, available 1000 and frozen 0 with
            // money 200 become 800 and 200. No balance check is made here, and a negative money
            // moves funds the other way.
            try
            {
                // An unknown user id yields null from the cast. The next line then throws, and the
                // method returns false.
                Users model = GetUserItemById(userid).AppendData as Users;
                model.AvailableMoney = model.AvailableMoney - money;
                model.FrozenMoney = model.FrozenMoney + money;
                OperationInfo info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
                OperationResult result = base.UpdateUsers(model, info);
                // Only a Success result from UpdateUsers gives true. Any other result type, or an
                // exception, gives false.
                if (result.ResultType == OperationResultType.Success)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UserMoneyAct is error" + ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// 授权借口实现
        /// 删除类型
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <returns>操作结果</returns>
        public OperationResult DeleteUser(int key)
        {
            // Only key 0 is rejected; negative keys are passed on to the base delete.
            if (key == 0)
            {
                return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "删除失败");
            }
            var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
            // A stub entity carrying only the Id is enough for the inherited entity-based
            // DeleteUsers.
            var m = new MeltaRo.P2P.Data.Model.User.Users();
            m.Id = key;
            var result = base.DeleteUsers(m, info);
            return result;
        }
        /// <summary>
        /// 查询是否存在同名用户
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool IsExistName(string name)
        {
            // Returns the inherited ExistName answer for the given name, with no changes.
            return base.ExistName(name);
        }

        /// <summary>
        /// Reports whether the user has a pay password set, based only on the LogMessage of the
        /// inherited lookup.
        /// </summary>
        public bool IsExistPayPwd(string uid)
        {
            int userId ;
            // A uid that is not a valid int, such as "abc" or "", returns false without querying.
            if(int.TryParse(uid,out userId))
            {                
            // The check reads LogMessage, not AppendData: a null or empty message means no pay
            // password, anything else means one exists.
            var c = base.GetUserPayPwdById(userId).LogMessage;
            if (c==null ||string.IsNullOrEmpty(c.ToString()) )
            {
                return false;                 
            }
            else
                return true;
            }
            else
                 return false;

        }
        /// <summary>
        /// Returns the inherited PhoneCheck result for the number unchanged.
        /// </summary>
        public bool UserPhoneCheck(string phone)
        {
            return base.PhoneCheck(phone);
        }
        /// <summary>
        /// 查询是否存在同电话
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool IsExistPhone(string name)
        {
            // Although the parameter is called name, it is passed to ExistPhone as the phone
            // number to look for.
            return base.ExistPhone(name);
        }
        /// <summary>
        /// 授权借口实现
        /// 删除类型
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <returns>操作结果</returns>
        public OperationResult DeleteUser(List<int> keys)
        {
            // An empty list is rejected before any delete. A null list makes Count() throw
            // ArgumentNullException, and there is no try/catch here.
            if (keys.Count() == 0)
            {
                return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "删除失败");
            }
            var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
            // The whole list goes to the inherited batch delete in one call, unlike the activate
            // methods, which loop per id.
            var result = base.DeleteUsers(keys, info);
            return result;
        }
        #region 会员等级
        /// <summary>
        /// 根据id查询
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public OperationResult GetLevelItemById(int id)
        {
            // Level lookup by key through the inherited GetLevelById.
            var result = base.GetLevelById(id);
            return result;
        }
        /// <summary>
        /// 查询全部数据
        /// </summary>        
        /// <returns>数据集对象</returns>
        public OperationResult GetLevels(int pageIndex, int pageSize, string name)
        {
            // Paged level list filtered by name through the inherited GetLevelList.
            var result = base.GetLevelList(pageIndex, pageSize, name);
            return result;
        }
        /// <summary>
        /// 更改会员等级
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult LevelAct(UserLevelModel model)
        {
            try
            {
                // Validation failures and save errors both end in the ParameterError result below.
                PublicHelper.CheckArgument(model, "model");
                // Maps every editable level field from the model onto a new UserLevel. Fields not
                // listed stay at their defaults.
                var level = new UserLevel();
                level.Name = model.Name;
                level.Icon = model.Icon;
                level.IsEnbale = model.IsEnbale;
                level.Credit = model.Credit;
                level.IsAuthentications = model.IsAuthentications;
                level.IsQuota = model.IsQuota;
                level.Quota = model.Quota;
                level.ServiceFee = model.ServiceFee;
                level.Sort = model.Sort;
                var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
                // Level writes set a role name on the audit record; this method uses "无" while
                // LevelsActivate and DeleteLevel use "--".
                info.RoleName = "无";
                // A positive Id means update of that level; 0 inserts a new one.
                if (model.Id > 0)
                {
                    level.Id = model.Id;
                    return base.UpdateUserLevel(level, info);
                }
                else
                    return base.InsertUserLevel(level, info);
            }
            catch (Exception ex)
            {
                Logger.Debug("LevelAct:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }


        /// <summary>
        /// 启用和禁用注册会员等级
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        public OperationResult LevelsActivate(List<int> keys, bool isenbale)
        {
            try
            {
                var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
                // Each id goes through the single-key overload, whose result is ignored, so a
                // failure on one id still ends in a success result here.
                foreach (var m in keys)
                {
                    LevelsActivate(m, isenbale);
                }
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "操作成功");
            }
            catch (Exception ex)
            {
                Logger.Debug("批量LevelsActivate出错:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }
        /// <summary>
        /// 启用和禁用会员等级
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        public OperationResult LevelsActivate(int key, bool isenbale)
        {
            try
            {
                var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
                info.RoleName = "--";
                var updateproperties = new List<UpdateProperty>();
                // Partial update of IsEnbale only, keyed by the level id, through the
                // property-list overload of UpdateUserLevel.
                updateproperties.Add(new UpdateProperty() { Name = "IsEnbale", Value = isenbale });
                updateproperties.Add(new UpdateProperty() { Name = "Id", Value = key });
                var result = base.UpdateUserLevel(key, updateproperties, info);
                return result;
            }
            catch (Exception ex)
            {
                Logger.Debug("单个LevelsActivate出错:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }


        /// <summary>
        /// 授权借口实现
        /// 删除类型
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <returns>操作结果</returns>
        public OperationResult DeleteLevel(int key)
        {
            // Key 0 is refused with a failure result; other values go to the base delete.
            if (key == 0)
            {
                return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "删除失败");
            }
            var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
            info.RoleName = "--";
            // Stub UserLevel holding only Id for the entity-based delete overload.
            var m = new MeltaRo.P2P.Data.Model.User.UserLevel();
            m.Id = key;
            var result = base.DeleteUserLevel(m, info);
            return result;
        }
        /// <summary>
        /// 授权借口实现
        /// 删除类型
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <returns>操作结果</returns>
        public OperationResult DeleteLevel(List<int> keys)
        {
            // An empty list is refused; a null list throws from Count(), since there is no
            // try/catch.
            if (keys.Count() == 0)
            {
                return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "删除失败");
            }
            var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
            info.RoleName = "--";
            var result = base.DeleteUserLevel(keys, info);
            return result;
        }
        #endregion
        #region 会员充值日志
        /// <summary>
        /// 根据id查询
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public OperationResult GetUserPayItemById(int id)
        {
            // Top-up record by key; UserMoneyPayActivate uses the same inherited lookup.
            var result = base.GetUserPayById(id);
            return result;
        }
        /// <summary>
        /// 查询全部数据
        /// </summary>        
        /// <returns>数据集对象</returns>
        public OperationResult GetUserPayList()
        {
            // Parameterless overload. A call with no arguments binds here rather than to the
            // overload with all-optional parameters, because C# prefers the candidate that needs
            // no default values.
            var result = base.GetUserPayList();
            return result;
        }
        /// <summary>
        /// 查询全部数据
        /// </summary>        
        /// <returns>数据集对象</returns>
        public OperationResult GetUserPayList(int userId)
        {
            // A call with a single int binds here rather than to GetUserPayList(int, bool = true),
            // because C# overload resolution prefers the candidate that omits no optional
            // parameters.
            var result = base.GetUserPayList(userId);
            return result;
        }

        /// <summary>
        /// 根据支付账户的Id查询充值记录   
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        /// 
        public OperationResult GetUserPayList(int userId, bool isEnable = true)
        {
            // Reached only when isEnable is passed explicitly, for example GetUserPayList(7,
            // false); with one int argument the call goes to the single-int overload.
            var result = base.GetUserPayList(userId, isEnable);
            return result;
        }


        /// <summary>
        /// 根据accountName 查询,webapi接口
        /// </summary>
        /// <param name="accountName"></param>
        /// <param name="isEnable"></param>
        /// <returns></returns>
        public OperationResult GetUserPayList(bool isEnable=true,string name="")
        {
            // Reached only with at least one argument, such as GetUserPayList(false) or
            // GetUserPayList(name: "x"). A bare call goes to the parameterless overload.
            var result = base.GetUserPayList(isEnable,name);
            return result;
        }
        /// <summary>
        /// 查询全部数据
        /// </summary>        
        /// <returns>数据集对象</returns>
        public OperationResult GetUserPayList(int page, int pageSize, int userId)
        {
            // Paged list for one user; the page number comes before pageSize and userId.
            var result = base.GetUserPayList(page, pageSize, userId);
            return result;
        }


        /// <summary>
        /// Paged list filtered by name and an optional time string; an empty time is passed on as
        /// an empty string.
        /// </summary>
        public OperationResult GetUserPays(int pageIndex, int pageSize, string name, string time = "")
        {
            var result = base.GetUserPayList(pageIndex, pageSize, name, time);
            return result;
        }
        /// <summary>
        /// Online top-up list with the same filters plus an enable flag that defaults to true.
        /// </summary>
        public OperationResult GetUserPayOnline(int pageIndex, int pageSize, string name, string time = "", bool isEnable=true)
        {
            var result = base.GetUserPayOnlineList(pageIndex, pageSize, name, time,isEnable);
            return result;
        }
        /// <summary>
        /// Overload keyed by a way value, whose meaning is decided by the base method, plus the
        /// enable flag.
        /// </summary>
        public OperationResult GetUserPayOnline(int way,bool isEable=true)
        {
            var result = base.GetUserPayOnlineList(way, isEable);
            return result;
        }
        /// <summary>
        /// Paged list filtered by both name and user id through the inherited
        /// GetUserPayListByUserID.
        /// </summary>
        public OperationResult GetUserPayListByUserId(int page, int pagesize, string name, int userid)
        {
            var result = base.GetUserPayListByUserID(page, pagesize, name, userid);
            return result;
        }


        /// <summary>
        /// 更改会员等级
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult UserPayAct(UserPay model)
        {
            try
            {
                // Checked inside the try, so a null model comes back as ParameterError.
                PublicHelper.CheckArgument(model, "model");
                // The audit record takes the operator from the record's DealAdmin and puts
                // AdminName in the role-name slot, instead of the fixed operator 1.
                var info = new OperationInfo() { OperationUser = model.DealAdmin, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统", RoleName = model.AdminName };

                // A positive Id updates the existing top-up record; otherwise a new record is
                // inserted.
                if (model.Id > 0)
                {
                    model.Id = model.Id;
                    return base.UpdateUserPay(model, info);
                }
                else
                    return base.InsertUserPay(model, info);
            }
            catch (Exception ex)
            {
                Logger.Debug("UserPayAct:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }


        /// <summary>
        /// 启用和禁用注册用户 包括手机和邮箱激活
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        public OperationResult UserPayActivate(List<int> keys, bool isenbale)
        {
            try
            {
                var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
                foreach (var m in keys)
                {
                    // The per-id results are discarded, so the batch succeeds even if single
                    // updates fail.
                    UserPayActivate(m, isenbale);
                }
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "操作成功");
            }
            catch (Exception ex)
            {
                Logger.Debug("批量LevelsActivate出错:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }
        /// <summary>
        /// 启用和禁用注册用户 包括手机和邮箱激活
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        public OperationResult UserPayActivate(int key, bool isenbale)
        {
            try
            {
                var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
                var updateproperties = new List<UpdateProperty>();
                // The flag is written to IsDeleted on the top-up record as given, in the same way
                // as UserActivate does for users.
                updateproperties.Add(new UpdateProperty() { Name = "IsDeleted", Value = isenbale });
                updateproperties.Add(new UpdateProperty() { Name = "Id", Value = key });
                var result = base.UpdateUserPay(key, updateproperties, info);
                return result;
            }
            catch (Exception ex)
            {
                Logger.Debug("单个UserPayActivate出错:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }
        #endregion
        #region 会员提现管理
        /// <summary>
        /// 根据id查询
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public OperationResult GetUserWithdrawItemById(int id)
        {
            // Withdraw record by key. UserWithdrawActivate relies on this lookup returning null
            // AppendData for a missing id.
            var result = base.GetUserWithdrawById(id);
            return result;
        }

        /// <summary>
        /// 根据id查询
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public OperationResult GetUserWithdrawsListByUserId(int pageIndex, int pageSize, int userid)
        {
            // Paged withdraw list for one user from the inherited method with the same signature.
            return base.GetUserWithdrawsListByUserId(pageIndex, pageSize, userid);
        }

        /// <summary>
        /// 备注：查询所有的类型
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <returns>实体</returns>
        public OperationResult GetUserWithdrawsList()
        {
            // Unpaged list of all withdraw records from the inherited GetUserWithdrawsList.
            return base.GetUserWithdrawsList();
        }


        /// <summary>
        /// 备注：查询某人的类型
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <returns>实体</returns>
        public OperationResult GetUserWithdrawsList(int userId)
        {
            // Unpaged list for one user; the parameter is the user id, not a record key.
            return base.GetUserWithdrawsList(userId);
        }


        /// <summary>
        /// 查询全部数据
        /// </summary>        
        /// <returns>数据集对象</returns>
        public OperationResult GetUserWithdraws(int pageIndex, int pageSize, string name, int status = 0, int typeSuccess = 4)
        {
            // The defaults status 0 and typeSuccess 4 are passed to the base unchanged. Their
            // meaning as filters is set there.
            var result = base.GetUserWithdrawList(pageIndex, pageSize, name, status, typeSuccess);
            return result;
        }


        /// <summary>
        /// 根据提现记录状态查询
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public OperationResult GetUserWithdrawList(int page, int pagesize, string name, List<int> statusList)
        {
            // Filters on any of several status values at once; the list goes to the base
            // unchanged.
            return base.GetUserWithdrawList(page, pagesize, name, statusList);
        }

        /// <summary>
        /// 查询全部数据
        /// </summary>        
        /// <returns>数据集对象</returns>
        public OperationResult GetUserWithdraws(int pageIndex, int pageSize, string name)
        {
            // Three-argument overload with no status filter, sent to the matching base overload.
            var result = base.GetUserWithdrawList(pageIndex, pageSize,name);
            return result;
        }

        /// <summary>
        /// 查询全部数据
        /// </summary>        
        /// <returns>数据集对象</returns>
        public OperationResult GetUserWithdraws(int status=0)
        {
            // Unpaged list filtered by a single status, which defaults to 0.
            var result = base.GetUserWithdrawList(status);
            return result;
        }

        /// <summary>
        /// 更改提现记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult UserWithdrawAct(UserWithdrawModel model)
        {
            try
            {
                // A null model is turned into the ParameterError result by the catch below.
                PublicHelper.CheckArgument(model, "model");
                // Always builds a new record and inserts it. An Id on the model is never copied,
                // so this method cannot update an existing withdraw.
                var m = new UserWithdraw();
                m.IsEnbale = model.IsEnbale;
                // The stored user name is looked up from UserId at write time, not taken from the
                // form.
                m.UserName = base.GetUserNameByKey(model.UserId);
                // The handling admin is fixed to id 1, and its name comes from the injected admin
                // service. If that service was not injected, the null dereference is caught and
                // ParameterError is returned.
                m.DealAdmin = 1;
                m.AddIp = "127.0.0.1";
                m.Money = model.Money;
                m.Fee = model.Fee;
                // DealTime is stamped with the server's current time; the form's money and fee
                // fields are copied as given.
                m.DealTime = DateTime.Now;
                m.SuccessFee = model.SuccessFee;
                m.SuccessMoney = model.SuccessMoney;
                m.DealInfo = model.DealInfo;
                m.UserId = model.UserId;
                m.AdminName = _IAccountAdminSiteService.GetAdminNameById(1);
                var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
                info.RoleName = "--";
                return base.InsertUserWithdraw(m, info);
            }
            catch (Exception ex)
            {
                Logger.Debug("UserWithdrawAct:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }


        /// <summary>
        /// 启用和禁用
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        public OperationResult UserWithdrawActivate(List<int> keys, bool isenbale)
        {
            try
            {
                // Each id goes through the single overload. Its results, including "no change" and
                // failures, are ignored, so this returns success unless enumerating the list
                // throws.
                foreach (var m in keys)
                {
                    UserWithdrawActivate(m, isenbale);
                }
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "操作成功");
            }
            catch (Exception ex)
            {
                Logger.Debug("批量UserWithdrawActivate出错:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }
        /// <summary>
        /// 启用和禁用
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        public OperationResult UserWithdrawActivate(int key, bool isenbale)
        {
            try
            {
                var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
                info.RoleName = "无";
                // Loads the withdraw record first; a missing record stops here with ParameterError
                // before any balance is touched.
                var ups = base.GetUserWithdrawById(key);
                if (ups.AppendData == null)
                    return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
                var m = (UserWithdraw)ups.AppendData;
                // If the flag already has the requested value, nothing changes and QueryNull is
                // returned. This keeps a repeated call from applying the money a second time.
                if (m.IsEnbale == isenbale)
                    return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription(), "没有改动，无需改变");
                // If the owning user cannot be loaded, control falls through to ParameterError and
                // the record is left unchanged.
                var uResult = base.GetUserById(m.UserId).AppendData;
                if (uResult != null)
                {
                    var u = uResult as Users;
                    // Enabling deducts Money and disabling adds it back. With Money 100, total
                    // 1000 and available 500, enabling gives 900 and 400, and a later disable
                    // restores 1000 and 500.
                    var change = isenbale ? m.Money : -m.Money;
                    u.TotalMoney = u.TotalMoney - change;
                    u.AvailableMoney = u.AvailableMoney - change;
                    // The user balance is saved first. The withdraw flag is saved only after that
                    // succeeds, and the two saves are separate calls, so a failed withdraw save
                    // leaves the balance change in place.
                    var uoper = base.UpdateUsers(u, info);
                    if (uoper.ResultType == OperationResultType.Success)
                    {
                        m.IsEnbale = isenbale;
                        return base.UpdateUserWithdraw(m, info);
                    }
                }
                return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
            }
            catch (Exception ex)
            {
                Logger.Debug("单个UserWithdrawActivate出错:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }
        #endregion
        #region 会员充值申请处理


        /// <summary>
        /// 启用和禁用
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        public OperationResult UserMoneyPayActivate(List<int> keys, bool isenbale)
        {
            try
            {
                // Per-id results are ignored; "already credited" and "not approved" outcomes do
                // not change the batch's success result.
                foreach (var m in keys)
                {
                    UserMoneyPayActivate(m, isenbale);
                }
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "操作成功");
            }
            catch (Exception ex)
            {
                Logger.Debug("批量UserMoneyPayActivate出错:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }
        /// <summary>
        /// 启用和禁用
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <param name="isenbale">是否启用</param>
        /// <returns>操作结果</returns>
        public OperationResult UserMoneyPayActivate(int key, bool isenbale)
        {
            try
            {
                var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
                info.RoleName = "无";
                // A top-up record that cannot be found ends with ParameterError before any money
                // moves.
                var ups = base.GetUserPayById(key);
                if (ups.AppendData == null)
                    return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
                var m = (UserPay)ups.AppendData;
                // Status 1 is the value this method writes after crediting, so a record already at
                // 1 returns QueryNull and is not credited twice. The isenbale argument does not
                // affect the outcome.
                if (m.Status == 1)
                    return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription(), "没有改动，无需改变");
                else
                {
                    // A record that has not been approved (IsEnbale false) is refused with result
                    // type JsonError, and no money is credited.
                    if (m.IsEnbale == false)
                        return new OperationResult(OperationResultType.JsonError, OperationResultType.QueryNull.ToDescription(), "管理员未审核成功，不能充值");
                    else 
                    {
                        // The status is changed only in memory here. It is saved only by the
                        // UpdateUserPay call that follows a successful balance update.
                        m.Status = 1;
                        var uResult = base.GetUserById(m.UserId).AppendData;
                        if (uResult == null)
                        {
                            //用户已被删除 
                            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription(), "用户已被删除");
                        }
                        else
                        {
                            var u = (Users)uResult;
                            // Only AvailableMoney grows, for example 300 plus a top-up of 200
                            // gives 500; TotalMoney is not changed here.
                            u.AvailableMoney += m.Money;
                            var uioper = base.UpdateUsers(u, info);
                            // The top-up record is saved only after the user update succeeds. If
                            // the user update fails, QueryNull is returned and the record keeps
                            // its old status in storage.
                            if (uioper.ResultType == OperationResultType.Success)
                            {
                                var result = base.UpdateUserPay(m, info);
                                return result;
                            }
                            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription(), "没有改动，无需改变");
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                Logger.Debug("单个UserMoneyPayActivate出错:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }
        #endregion
        #region 会员信息扩展

        /// <summary>
        /// 备注：根据UserId查询
        /// </summary>
        /// <param name="id">实体主键</param>
        /// <returns>数据集对象</returns>
        public OperationResult GetUserinfoByUserId(int id)
        {
            try
            {
                // Filters the UserInfos set by user id. The Count and ToList below each enumerate
                // the query, so it runs twice.
                var up = UserInfos.Where(s => s.UsersId == id);
                // With no matching rows, execution falls through to the same ParameterError result
                // as an exception. Callers cannot tell "none found" from "failed".
                if (up.Count() > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), up.ToList());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetUserinfoByUserId" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "查询失败");
        }
        /// <summary>
        /// 插入或者更新用户拓展信息
        /// </summary>
        /// <param name="m">UserInfo模型</param>
        /// <returns></returns>
        public OperationResult UserinfoAct(UserInfo m)
        {
            // No try/catch here, so exceptions from the count or the save reach the caller.
            var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
            OperationResult result = null;
            //先查询是否存在，如果存在则更新
            var ct = UserInfos.Where(s => s.UsersId == m.UsersId).Count();
            if (ct > 0)
            {
                var updateproperties = new List<UpdateProperty>();
                // A non-null IDCard selects the personal field set, and null selects the company
                // field set. An empty IDCard string still counts as personal, because only null is
                // tested.
                if (m.IDCard != null)
                {
                    updateproperties.Add(new UpdateProperty() { Name = "IDCard", Value = m.IDCard });
                    updateproperties.Add(new UpdateProperty() { Name = "Id", Value = m.Id });
                    updateproperties.Add(new UpdateProperty() { Name = "Education", Value = m.Education });
                    updateproperties.Add(new UpdateProperty() { Name = "AdmissionYear", Value = m.AdmissionYear });
                    updateproperties.Add(new UpdateProperty() { Name = "graduateInstitutions", Value = m.graduateInstitutions });
                    updateproperties.Add(new UpdateProperty() { Name = "Shebao", Value = m.Shebao });
                    updateproperties.Add(new UpdateProperty() { Name = "House", Value = m.House });
                    updateproperties.Add(new UpdateProperty() { Name = "Hunyin", Value = m.Hunyin });
                    updateproperties.Add(new UpdateProperty() { Name = "qq", Value = m.qq });
                    updateproperties.Add(new UpdateProperty() { Name = "ww", Value = m.ww });
                    updateproperties.Add(new UpdateProperty() { Name = "ContactMan", Value = m.ContactMan });
                    updateproperties.Add(new UpdateProperty() { Name = "Relationship", Value = m.Relationship });
                    updateproperties.Add(new UpdateProperty() { Name = "Tel", Value = m.Tel });
                    updateproperties.Add(new UpdateProperty() { Name = "ContactMan1", Value = m.ContactMan1 });
                    updateproperties.Add(new UpdateProperty() { Name = "Relationship1", Value = m.Relationship1 });
                    updateproperties.Add(new UpdateProperty() { Name = "Tel1", Value = m.Tel1 });
                }
                else
                {
                    updateproperties.Add(new UpdateProperty() { Name = "Id", Value = m.Id });
                    updateproperties.Add(new UpdateProperty() { Name = "CompanyName", Value = m.CompanyName });
                    updateproperties.Add(new UpdateProperty() { Name = "CompanyType", Value = m.CompanyType });
                    updateproperties.Add(new UpdateProperty() { Name = "CompanySize", Value = m.CompanySize });
                    updateproperties.Add(new UpdateProperty() { Name = "CompanyTel", Value = m.CompanyTel });
                    updateproperties.Add(new UpdateProperty() { Name = "CompanyUrl", Value = m.CompanyUrl });
                    updateproperties.Add(new UpdateProperty() { Name = "CompanyAddress", Value = m.CompanyAddress });
                    updateproperties.Add(new UpdateProperty() { Name = "Position", Value = m.Position });
                }
                // The update is keyed by m.Id, not UsersId, so on this path the caller must supply
                // the existing record's Id.
                result = base.UpdateUserInfo(m.Id, updateproperties, info);
            }
            else
            {
                // With no existing row, the whole entity is inserted, including both personal and
                // company fields as supplied.
                result = base.InsertUserInfo(m, info);
            }

            return result;
        }
        #endregion

        #region 会员银行账户

        /// <summary>
        /// 根据id查询
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public OperationResult GetUserBankByUserId(int uid)
        {
            // Despite the method name, the argument is a user id, sent to the inherited
            // GetUserBank.
            return base.GetUserBank(uid);
        }

        /// <summary>
        /// 授权借口实现
        /// 更新or插入类型
        /// </summary>
        /// <param name="model">实体对象数据</param>
        /// <returns>操作结果</returns>
        public OperationResult UserBankAct(int uid, UserBankModel model)
        {
            try
            {
                // A null model is logged and returned as ParameterError by the catch.
                PublicHelper.CheckArgument(model, "model");
                var m = new UserBank();
                m.Id = model.Id;
                // The form's branch name is stored as BankName, its account as BankNum and its
                // address as BankAdress.
                m.BankName = model.BankBranch;
                m.BankId = model.BankId;
                m.BankNum = model.BankAccount;
                m.BankAdress = model.Address;
                // Every saved card is marked default. Whether other cards of the user lose that
                // flag is up to the base methods.
                m.IsDefault = true;
                m.AddDate = DateTime.Now;
                // The owner comes from the uid argument, not the model, so the caller controls
                // which user the card is attached to.
                m.UserId = uid;
                var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
                info.RoleName = "--";
                // A positive Id updates that card, and 0 inserts a new one.
                if (m.Id > 0)
                    return base.UpdateUserBank(m, info);
                else
                    return base.InsertUserBank(m, info);
            }
            catch (Exception ex)
            {
                Logger.Debug("UserBankAct:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }
        #endregion

        /// <summary>
        /// 得到用户的积分
        /// </summary>
        /// <param name="id">用户的Id</param>
        /// <returns></returns>
        public OperationResult GetUserPoint(int uid)
        {
            // The inherited method is named getuserpoint in lower case. This wrapper gives it the
            // GetUserPoint name and returns its result.
            return base.getuserpoint(uid);
        }
        /// <summary>
        /// 增加用户积分
        /// </summary>
        /// <param name="uid">用户的Id</param>
        /// Role:规则
        /// <returns></returns>
        public OperationResult AddUserPoint(int uid,int Role)
        {
            try
            {
                // Role is the point rule id. An unknown id leaves m null, the next access to
                // m.Point throws, and the catch returns ParameterError.
                UserPointRule m =base.GetUserPonitRoleByUserId(Role).AppendData as UserPointRule;
                // Formats today with the current culture's short date pattern and strips '/'.
                // Under a year/month/day pattern the digits are year, month and day run together,
                // with single-digit parts unpadded. A pattern using '-' or '.' keeps those
                // characters, and Convert.ToInt32 then throws.
                var sgintime = string.Format("{0:d}", DateTime.Now).Replace( "/" ,"");//年月日拼接
                var updatepro = new List<UpdateProperty>();
                // Point here is the rule's amount. How it is combined with the stored total is
                // decided by the inherited AddUserPoint.
                updatepro.Add(new UpdateProperty() { Name = "Point", Value = m.Point });
                updatepro.Add(new UpdateProperty() { Name = "UId", Value = uid });
                //记录操作日志                
                UserPointLog log = new UserPointLog()
                {
                    UId = uid,
                    ChangePoint = m.Point,
                    IsDeleted=false,
                    AddDate=DateTime.Now,
                    RuleType=m.Id
                };
                // Only the sign-in rule also writes SignTime. Each recognised rule type sets the
                // log text, and a rule type not listed leaves Ext unset.
                if (m.PointEnum == Convert.ToInt32(MyEnum.PointEnum.签到送积分))
                {
                    updatepro.Add(new UpdateProperty() { Name = "SignTime", Value = Convert.ToInt32(sgintime) });
                    log.Ext = "签到送积分";
                }
                else if (m.PointEnum == Convert.ToInt32(MyEnum.PointEnum.注册送积分))
                {
                    log.Ext = "注册送积分";
                }
                else if (m.PointEnum == Convert.ToInt32(MyEnum.PointEnum.邀请好友送积分))
                {
                    log.Ext = "邀请好友送积分";
                }
                else if (m.PointEnum == Convert.ToInt32(MyEnum.PointEnum.投标送积分))
                {
                    log.Ext = "投标送积分";
                }
                // The property list and the log entry go to the base together, so the point change
                // and its log are handed over in one call.
                var result = base.AddUserPoint(uid, updatepro, log);
                // AppendData is overwritten with the points awarded, replacing whatever the base
                // put there, so callers can show the amount.
                result.AppendData = m.Point;
                return result;
            }
            catch (Exception ex)
            {
                Logger.Debug("AddUserPoint方法" + ex.ToString());
            }
            return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "操作失败");
        }
        /// <summary>
        /// 获取用户积分记录日志
        /// </summary>
        /// <param name="id">用户的Id</param>
        /// <returns></returns>
        public OperationResult GetUserPointLog(int pageindex, int pagesize,int uid)
        {
            // Paged point log for one user; note that pageindex and pagesize come before uid.
            return base.GetUserPointLogs(pageindex, pagesize, uid);
        }

        /// <summary>
        /// 查询全部数据
        /// </summary>        
        /// <returns>数据集对象</returns>
        public OperationResult GetProjectTweetList(int uid)
        {
            // Always returns Success, even for an empty list. Tweets sent by the user (FromUserId)
            // are ordered newest first by descending Id.
            return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), ProjectTweets.Where(s => s.FromUserId == uid).OrderByDescending(s => s.Id).ToList());
        }

        /// <summary>
        /// 授权借口实现
        /// 删除类型
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <returns>操作结果</returns>
        public OperationResult DeleteProjectTweet(int key)
        {
            // Key 0 is refused; other keys go to the inherited single-key delete, which is called
            // without the audit record.
            if (key == 0)
            {
                return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "删除失败");
            }
            var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
            var result = base.DeleteProjectTweet(key);
            return result;
        }
        /// <summary>
        /// 授权借口实现
        /// 删除类型
        /// </summary>
        /// <param name="key">实体主键</param>
        /// <returns>操作结果</returns>
        public OperationResult DeleteProjectTweet(List<int> keys)
        {
            // An empty list is refused. A null list throws from Count(), since nothing here
            // catches it.
            if (keys.Count() == 0)
            {
                return new OperationResult(OperationResultType.ParameterError, OperationResultType.ParameterError.ToDescription(), "删除失败");
            }
            var info = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
            var result = base.DeleteProjectTweet(keys, info);
            return result;
        }

        /// <summary>
        /// 获取用户待审核信息列表
        /// </summary>
        ///  <param name="pageIndex"></param>
        ///  <param name="pageSize"></param>
        ///  <param name="name">按用户名搜索</param>
        ///  <param name="isRealName">true:实名，false：用户信息</param>
        /// <returns></returns>
        public OperationResult UsersCheckList(int pageIndex, int pageSize, string name, bool isRealName = false)
        {
            // isRealName picks which pending queue the base returns. The default false gives the
            // user-information queue.
            return base.UsersCheckList(pageIndex, pageSize, name, isRealName);
        }

        /// <summary>
        /// 更新用户审核状态
        /// </summary>
        /// <param name="id">要更新的用户Id</param>
        /// <param name="statu">1:实名认证通过，2:实名认证不通过，3:审核通过,4:审核未通过</param>
        /// <param name="uId">审核人</param>
        /// <returns></returns>
        public OperationResult UpdateUsersStatu(int id, int statu,int uId)
        {
            // statu takes the codes listed in the doc comment and is passed on unchecked; uId is
            // the reviewer's id.
            return base.UpdateUsersStatu(id,statu,uId);
        }

        /// <summary>
        /// Passes the user entity to the inherited SetUserPassWord; no hashing is applied here.
        /// </summary>
        public OperationResult SetUserPassWord(Users user)
        {
            return base.SetUserPassWord(user);
        }

        /// <summary>
        /// 修改会员的提现记录
        /// </summary>
        /// <param name="userWithdraw"></param>
        /// <returns></returns>
        public OperationResult UpdateUserWithdraw(UserWithdraw userWithdraw)
        {
            // Unlike the admin actions above, this overload builds no audit record and passes the
            // entity straight to the base.
            return base.UpdateUserWithdraw(userWithdraw);
        }

        /// <summary>
        /// 查询全部数据
        /// </summary>        
        /// <returns>数据集对象</returns>
        public OperationResult GetAllUserBank()
        {
            // Unfiltered list of every user bank card from the inherited GetAllUserBank.
            var result = base.GetAllUserBank();
            return result;
        }

        /// <summary>
        /// isSave defaults to true; passing false leaves the saving of the change to whatever the
        /// base does with that flag.
        /// </summary>
        public OperationResult UpdateProjectTweet(int id, List<UpdateProperty> propertys, bool isSave = true)
        {
            return base.UpdateProjectTweet(id, propertys, isSave);
        }

        /// <summary>
        /// Entity-based update with the same isSave flag, passed through unchanged.
        /// </summary>
        public OperationResult UpdateProjectTweet(ProjectTweet model, bool isSave = true)
        {
            return base.UpdateProjectTweet(model, isSave);
        }

        /// <summary>
        /// Adds the tweet through the base; isSave is passed on as given.
        /// </summary>
        public OperationResult AddProjectTweet(ProjectTweet model, bool isSave = true)
        {
            return base.AddProjectTweet(model, isSave);
        }

        /// <summary>
        /// Single-id delete that keeps the isSave flag, unlike DeleteProjectTweet, which takes no
        /// flag.
        /// </summary>
        public OperationResult DelProjectTweet(int id, bool isSave = true)
        {
            return base.DelProjectTweet(id, isSave);
        }

        /// <summary>
        /// Multi-id delete over any IEnumerable, with the same isSave flag.
        /// </summary>
        public OperationResult DelProjectTweet(IEnumerable<int> ids, bool isSave = true)
        {
            return base.DelProjectTweet(ids, isSave);
        }

        /// <summary>
        /// Single tweet by key from the inherited lookup.
        /// </summary>
        public OperationResult GetProjectTweetById(int id)
        {
            return base.GetProjectTweetById(id);
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an IAccountUserSiteService
        /// reference. On the concrete type, a call with just an int resolves to the public
        /// GetProjectTweetList(int uid).
        /// </summary>
        OperationResult IAccountUserSiteService.GetProjectTweetList(Expression<Func<ProjectTweet, bool>> where, int pageIndex, int pageSize)
        {
            return base.GetProjectTweetList(where, pageIndex, pageSize);
        }

        /// <summary>
        /// 添加用户积分日志
        /// </summary>
        /// <param name="userPointLog"></param>
        /// <returns></returns>
        public OperationResult AddUserPointLog(UserPointLog userPointLog)
        {
            // The log entry goes to the base directly; unlike AddUserPoint, no point total is
            // changed here.
            return base.AddUserPointLog(userPointLog);
        }
        /// <summary>
        /// 根据积分得到积分和规则ID
        /// </summary>
        /// <param name="UserPointRule"></param>
        /// <returns></returns>
        public OperationResult GetUserPointRuleByRule(int rule)
        {
            // Finds the point rule matching the rule value; AddUserPoint uses a different base
            // lookup keyed by rule id.
            return base.GetUserPointRuleByRule(rule);
        }
        /// <summary>
        /// 得到红包列表
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public OperationResult GetUserRedPacketList(Expression<Func<UserRedPacket, bool>> where, int pageIndex, int pageSize)
        {
            // Paged red-packet list filtered by an expression that the base can translate into its
            // query.
            return base.GetUserRedPacketList(where, pageIndex, pageSize);
        }

        /// <summary>
        /// 查询某类型的红包列表
        /// </summary>
        /// <param name="listsearname"></param>
        /// <param name="UserRedPacket.RedPacketType"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public OperationResult GetUserRedPacketList(string name,int type, int pageIndex, int pageSize)
        {
            // Overload filtered by user name and red-packet type; the argument order differs from
            // the expression overload.
            return base.GetUserRedPacketList(name,type,pageIndex,pageSize);
        }

        /// <summary>
        /// Partial update by id; the isSave flag is passed through unchanged.
        /// </summary>
        public OperationResult UpdateUserRedPacket(int id, List<UpdateProperty> propertys, bool isSave = true)
        {
            return base.UpdateUserRedPacket(id, propertys, isSave);
        }

        /// <summary>
        /// Entity-based update with the isSave flag.
        /// </summary>
        public OperationResult UpdateUserRedPacket(UserRedPacket model, bool isSave = true)
        {
            return base.UpdateUserRedPacket(model, isSave);
        }

        /// <summary>
        /// Inserts one red packet. AddUserRedPacket(int) calls the base version of this method
        /// directly with isSave true.
        /// </summary>
        public OperationResult AddUserRedPacket(UserRedPacket model, bool isSave = true)
        {
            return base.AddUserRedPacket(model, isSave);
        }

        /// <summary>
        /// Single red-packet delete by id.
        /// </summary>
        public OperationResult DelUserRedPacket(int id, bool isSave = true)
        {
            return base.DelUserRedPacket(id, isSave);
        }

        /// <summary>
        /// Multi-id red-packet delete over any IEnumerable.
        /// </summary>
        public OperationResult DelUserRedPacket(IEnumerable<int> ids, bool isSave = true)
        {
            return base.DelUserRedPacket(ids, isSave);
        }

        /// <summary>
        /// 根据id查询红包
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult GetUserRedPacketById(int id)
        {
            // Single red packet by key.
            return base.GetUserRedPacketById(id);
        }


        /// <summary>
        /// 根据用户实名认证的红包规则给用户发红包
        /// </summary>
        /// <param name="Uid"></param>
        /// <returns></returns>
        public bool AddUserRedPacket(int Uid)
        {
            //获取是否设置 根据用户管理员给新注册用户发红包
            var list = _ISettingSiteService.GetSysSettingList(n => n.Default == true, 1, 1).AppendData as IList<MeltaRo.P2P.Data.Model.Settings.SysSetting>;
            // Only the first default setting row is read. If that row is missing or its switch is
            // off, no packet is created and false is returned.
            if (list != null && list.Count > 0 && list[0].RedPacketSwitch)
            {
                //规则格式为红包金额-最小投资金额-数量-有效期(月)-是否已使用;多条以分号分隔
                var redpacketconfig = list[0].RedPacketConfigByAdmin;
                // A null configuration string makes Split throw. Nothing here catches that, so the
                // exception reaches the caller.
                var configArray = redpacketconfig.Split(';');
                for (var i = 0; i < configArray.Length; i++)
                {
                    var configItem = configArray[i];
                    var configitemarr = configItem.Split('-');
                    // Entries without exactly five parts are skipped silently; a trailing ';'
                    // yields an empty entry that is skipped the same way. For example,
                    // "50-1000-2-3-false" gives two packets of 50 with a minimum investment of
                    // 1000, valid for 3 months.
                    if (configitemarr.Length == 5)
                    {
                        // The count and the other parts must parse, or the method throws. Packets
                        // created for earlier entries stay created.
                        var num = int.Parse(configitemarr[2]);
                        for (var j = 0; j < num; j++)
                        {
                            var model = new UserRedPacket();
                            model.UsersId = Uid;
                            // The expiry is counted in whole months from the time of the grant.
                            model.ValidTime = DateTime.Now.AddMonths(int.Parse(configitemarr[3]));
                            model.Money = decimal.Parse(configitemarr[0]);
                            model.MinInvestmentMoney = decimal.Parse(configitemarr[1]);
                            model.AddDate = DateTime.Now;
                            model.IsDeleted = false;
                            model.Description = "实名认证送";
                            // bool.Parse accepts only "true" or "false", in any case and
                            // surrounded by whitespace; a value like "1" throws FormatException.
                            if (bool.Parse(configitemarr[4]))
                            {
                                model.Type = (int)MyEnum.RedPacketType.实名认证送已使用过1;
                            }
                            else
                            {
                                model.Type = (int)MyEnum.RedPacketType.实名认证送;
                            }
                            // Each packet is saved at once, and the individual results are not
                            // checked.
                            var result = base.AddUserRedPacket(model, true);
                        }
                    }
                }
                // Returns true whenever the switch is on, even when no entry was valid and no
                // packet was created.
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 当前每日累计上线
        /// </summary>
        /// <returns></returns>
        public decimal GetUserRedPacketCurrentLimit()
        {
            // Returns the inherited decimal for the running daily red-packet amount.
            return base.GetUserRedPacketCurrentLimit();
        }

        /// <summary>
        /// Sums red-packet amounts over rows matching the expression.
        /// </summary>
        public decimal GetUserRedPacketAmount(Expression<Func<UserRedPacket, bool>> where)
        {
            return base.GetUserRedPacketAmount(where);
        }

        /// <summary>
        /// Parameterless total; the expression overload below narrows the same figure.
        /// </summary>
        public decimal GetUserRedPacketTotal()
        {
            return base.GetUserRedPacketTotal();
        }

        /// <summary>
        /// Total over rows matching the expression.
        /// </summary>
        public decimal GetUserRedPacketTotal(Expression<Func<UserRedPacket, bool>> where)
        {
            return base.GetUserRedPacketTotal(where);
        }

        /// <summary>
        /// Count of red packets matching the expression, returned as an int.
        /// </summary>
        public int GetUserRedPacketCount(Expression<Func<UserRedPacket, bool>> where)
        {
            return base.GetUserRedPacketCount(where);
        }


        /// <summary>
        /// Amount figure for overdue red packets; what counts as overdue is decided by the base.
        /// </summary>
        public decimal GetUserRedPacketOverdueAmount()
        {
            return base.GetUserRedPacketOverdueAmount();
        }


        /// <summary>
        /// 根据投资ID得到使用的红包
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult GetUserRedPacketByBookProjectId(int id)
        {
            // Looks up the red packets used by an investment through its booking id.
            return base.GetUserRedPacketByBookProjectId(id);
        }

        /// <summary>
        /// 后台获得奖品列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public OperationResult GetAwardList(int pageIndex, int pageSize, string name)
        {
            // Paged prize list filtered by name.
            return base.GetAwardList(pageIndex, pageSize, name);
        }

        /// <summary>
        /// 后台更新奖品信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="md"></param>
        /// <returns></returns>
        public OperationResult UpadteAward(Award award)
        {
            // Passes the edited prize straight to the base update.
            return base.UpadteAward(award);
        }

        /// <summary>
        /// 后台新增奖品信息
        /// </summary>
        /// <param name="award"></param>
        /// <returns></returns>
        public OperationResult AddAward(Award award)
        {
            // New prizes are saved with no audit record.
            return base.AddAward(award);
        }

        /// <summary>
        /// 后台编辑时查询奖品信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult GetAwardById(int id)
        {
            // Loads one prize by key for the edit form.
            return base.GetAwardById(id);
        }

        /// <summary>
        /// 后台删除奖品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult DeleteAward(int id)
        {
            // Single prize delete by key; no zero-key check is made here.
            return base.DeleteAward(id);
        }

        /// <summary>
        /// 后台得到幸运记录列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public OperationResult GetLuckyRecordList(int pageIndex, int pageSize, string name)
        {
            // Paged lucky-record list filtered by name.
            return base.GetLuckyRecordList(pageIndex, pageSize, name);
        }


        /// <summary>
        /// 后台编辑时查询幸运记录信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult GetLuckyRecordById(int id)
        {
            // Loads one lucky record by key for editing.
            return base.GetLuckyRecordById(id);
        }

        /// <summary>
        /// 后台更新幸运记录信息
        /// </summary>
        /// <param name="award"></param>
        /// <returns></returns>
        public OperationResult UpdateLuckyRecord(LuckyRecord luckyRecord)
        {
            // Updates a lucky record with the entity as passed.
            return base.UpdateLuckyRecord(luckyRecord);
        }

        /// <summary>
        /// 后台删除幸运记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult DeleteLuckyRecord(int id)
        {
            // Deletes a lucky record by key, with no zero-key check here.
            return base.DeleteLuckyRecord(id);
        }

        /// <summary>
        /// 获取活动列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public OperationResult GetActivityList(int pageIndex, int pageSize, string name)
        {
            // Paged activity list filtered by name.
            return base.GetActivityList(pageIndex, pageSize, name);
        }

        /// <summary>
        /// 后台新增活动
        /// </summary>
        /// <param name="activity"></param>
        /// <returns></returns>
        public OperationResult AddActivity(Activity activity)
        {
            // Inserts an activity as passed.
            return base.AddActivity(activity);
        }

        /// <summary>
        /// 后台修改活动
        /// </summary>
        /// <param name="activity"></param>
        /// <returns></returns>
        public OperationResult UpadteActivity(Activity activity)
        {
            // Updates an activity as passed.
            return base.UpadteActivity(activity);
        }

        /// <summary>
        /// 后台编辑时查询活动信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult GetActivityById(int id)
        {
            // Loads one activity by key.
            return base.GetActivityById(id);
        }

        /// <summary>
        /// 后台删除活动
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OperationResult DeleteActivity(int id)
        {
            // Deletes an activity by key, with no zero-key check here.
            return base.DeleteActivity(id);
        }

        /// <summary>
        /// 后台活动登记记录
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public OperationResult GetActivityRegistrationList(int pageIndex, int pageSize, int id)
        {
            // Despite the doc's name parameter, the third argument is an activity id that selects
            // whose registrations are listed.
            return base.GetActivityRegistrationList(pageIndex, pageSize, id);
        }
        /// <summary>
        /// Red packets linked to a project, looked up by project id.
        /// </summary>
        public OperationResult GetUserRedPacketByProjectId(int projectId)
        {
            return base.GetUserRedPacketByProjectId(projectId);
        }

        /// <summary>
        /// Virtual, so a subclass can change how a batch of user ids is resolved; the list is
        /// passed through as given.
        /// </summary>
        public virtual OperationResult GetUserListByUserIdList(List<int> userIdlist)
        {
            return base.GetUserListByUserIdList(userIdlist);
        }

        /// <summary>
        /// 备注：查询全部数据
        /// </summary>        
        /// <returns>数据集对象</returns>
        public OperationResult GetUserPointRuleList() {
            // Unfiltered list of point rules from the base.
            return base.GetUserPointRuleList();
        }
        /// <summary>
        /// 备注：根据主键查询
        /// </summary>
        /// <param name="id">实体主键</param>
        /// <returns>数据集对象</returns>
        public OperationResult GetUserPointRuleById(int id) {
            // Point rule by key.
            return base.GetUserPointRuleById(id);
        }

        /// <summary>
        /// Passes the edited rule entity straight to the base update, with no audit record.
        /// </summary>
        public OperationResult UpdateUserPointRule(UserPointRule model) {
            return base.UpdateUserPointRule(model);
        }
    }
}
