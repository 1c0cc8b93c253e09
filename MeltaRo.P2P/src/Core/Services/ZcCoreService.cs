/*
 * Exposes the shop, project, user, order and related data tables of this service as queryable sets
 * over injected repositories, and offers business-shop lookups and writes that wrap results in
 * OperationResult. Each entity property returns the matching repository's Entities, so callers
 * build their own queries on it. The shop read methods catch and log failures and report them as a
 * failure result instead of throwing. The insert and update methods write the shop first, then
 * always write an operation log row whose description depends on whether the repository reported
 * any affected rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.IServices.Admin;
using System.ComponentModel.Composition;
using MeltaRo.P2P.Data.IServices.Zc;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Data.Model.Admins;
using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Data.IServices.User;
using System.Data;
using System.Web;
using System.Data.Entity;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Site.Models;
using MeltaRo.P2P.Data.IServices.Front;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Security.Cryptography;
using MyEnum = MeltaRo.P2P.Common.MyEnum;
namespace MeltaRo.P2P.Core.Services
{
    public abstract partial class ZCCoreService : CoreServiceBase, ICoreServiceBase, IZCCoreService
    {
        #region 属性
        /// <summary>
        /// Each repository is filled by MEF through [Import], not in a constructor, so every member
        /// below assumes composition has run before the first call; an uncomposed instance hits a
        /// null repository.
        /// </summary>
        [Import]
        protected IRoleRepository RoleRepository { get; set; }

        [Import]
        protected IBusinessShopRepository BusinessShopRepository { get; set; }

        [Import]
        protected IOpenShopPlanRepository OpenShopPlanRepository { get; set; }
        /// <summary>
        /// section_admin 操作日志
        /// </summary>
        [Import]
        protected IOperationLogRepository OperationLogRepository { get; set; }

        [Import]
        protected IQuitOutRepository QuitOutRepository { get; set; }

        /// <summary>
        /// The property is named IUsersRepository after its interface type; the Users set below
        /// reads from it under that name.
        /// </summary>
        [Import]
        protected IUsersRepository IUsersRepository { get; set; }

        [Import]
        protected IZCProjectsRepository ZCProjectsRepository { get; set; }

        [Import]
        protected IZCProjectYieldRepository ZCProjectYieldRepository { get; set; }
        /// <summary>
        /// section_zc 项目评论
        /// </summary>
        [Import]
        protected IProjectCommentRepository ProjectCommentRepository { get; set; }

        [Import]
        protected IZCPowerRepository ZCPowerRepository { get; set; }

        [Import]
        protected IZCRolePowerRepository ZCRolePowerRepository { get; set; }

        [Import]
        protected IUserAdminRoleRepository UserAdminRoleRepository { get; set; }

        /// <summary>
        /// Unlike the protected repositories, these four imports are public, so code outside the
        /// class hierarchy can reach the goods, goods-type, footer-page and index-number
        /// repositories directly.
        /// </summary>
        [Import]
        public IGoodRepository GoodRepository { get; set; }

        [Import]
        public IGoodTypeRepository GoodTypeRepository { get; set; }

        [Import]
        public IFootPageRepository FootPageRepository { get; set; }

        [Import]
        public ISetIndexBaseNumberRepository SetIndexBaseNumberRepository { get; set; }

        /// <summary>
        /// section_zc 区域行业资质
        /// </summary>
        [Import]
        protected IZCIndustryRepository ZCIndustryRepository { get; set; }
        /// <summary>
        /// section_component_account 账户
        /// </summary>
        [Import]
        protected IAccountRepository AccountRepository { get; set; }
        /// <summary>
        /// section_zc 资质证书
        /// </summary>
        [Import]
        protected ICredentialRepository CredentialRepository { get; set; }
        /// <summary>
        /// section_zc 分红
        /// </summary>
        [Import]
        protected IBonusRepository BonusRepository { get; set; }

        [Import]
        protected IBonusDetailProjectRepository BonusDetailProjectRepository { get; set; }
        /// <summary>
        /// section_zc 财务报告
        /// </summary>
        [Import]
        protected IFinancialStatementRepository FinancialStatementRepository { get; set; }

        /// <summary>
        /// section_zc 项目关注
        /// </summary>
        [Import]
        protected IProjectStarRepository ProjectStarRepository { get; set; }
        /// <summary>
        ///section_zc 订单表
        /// </summary>
        [Import]
        protected IOrdersRepository OrdersRepository { get; set; }
        /// <summary>
        ///section_zc 停售
        /// </summary>
        [Import]
        protected ISalesRepository SalesRepository { get; set; }

        /// <summary>
        ///section_zc 收益记录
        /// </summary>
        [Import]
        protected ITermLoansRecordRepository TermLoansRecordRepository { get; set; }

        /// <summary>
        ///section_zc 支持奖励
        /// </summary>
        [Import]
        protected ISupportRewardRepository SupportRewardRepository { get; set; }
         
        /// <summary>
        /// section_zc 项目预约
        /// </summary>
        [Import]
        protected IBookProjectRepository BookProjectRepository { get; set; }
        #endregion

        #region IQueryable<T> 实体成员关键字
        /// <summary>
        /// The admin set comes from AccountRepository, not a repository named after Admin; a change
        /// to that repository's entity type changes what this property returns.
        /// </summary>
        public IQueryable<Admin> Admins
        {
            get { return AccountRepository.Entities; }
        }
        /// <summary>
        /// 资质证书
        /// </summary>
        public IQueryable<Credential> Credential
        {
            get { return CredentialRepository.Entities; }
        }
        /// <summary>
        /// 分红
        /// </summary>
        public IQueryable<Bonus> Bonus
        {
            get { return BonusRepository.Entities; }
        }
        /// <summary>
        /// 分红
        /// </summary>
        public IQueryable<BonusDetail> BonusDetail
        {
            // BonusDetail reads from BonusDetailProjectRepository, which is a separate repository
            // from the one behind Bonus.
            get { return BonusDetailProjectRepository.Entities; }
        }
        /// <summary>
        /// 财务
        /// </summary>
        public IQueryable<FinancialStatement> FinancialStatements
        {
            get { return FinancialStatementRepository.Entities; }
        }
        /// <summary>
        /// 关注
        /// </summary>
        public IQueryable<ProjectStar> ProjectStars
        {
            get { return ProjectStarRepository.Entities; }
        }
        /// <summary>
        /// 后台帐号角色
        /// </summary>
        public IQueryable<Role> Roles
        {
            get { return RoleRepository.Entities; }
        }

        /// <summary>
        /// Every IQueryable property here only hands out the repository's Entities, so filters,
        /// sorting and paging added by callers are composed onto that query before it runs.
        /// </summary>
        public IQueryable<Orders> Orders
        {
            get { return OrdersRepository.Entities; }
        }

        public IQueryable<BusinessShop> BusinessShops
        {
            get { return BusinessShopRepository.Entities; }
        }

        

        public IQueryable<OpenShopPlan> OpenShopPlans
        {
            get { return OpenShopPlanRepository.Entities; }
        }
       

        public IQueryable<QuitOut> QuitOuts
        {
            get { return QuitOutRepository.Entities; }
        }
        /// <summary>
        /// 行业/资质记录表
        /// </summary>
        public IQueryable<ZCIndustry> ZCIndustrys
        {
            get { return ZCIndustryRepository.Entities; }
        }

        public IQueryable<ZCProjects> ZCProjects
        {
            get { return ZCProjectsRepository.Entities; }
        }

        public IQueryable<Users> Users
        {
            get { return IUsersRepository.Entities; }
        }
        public IQueryable<ZCProjectYield> ZCProjectYields
        {
            get { return ZCProjectYieldRepository.Entities; }
        }
        /// <summary>
        /// section_zc 项目评论
        /// </summary>
        public IQueryable<ProjectComment> ProjectComment
        {
            get { return ProjectCommentRepository.Entities; }
        }

        public IQueryable<ZCRolePower> ZCRolePower
        {
            get { return ZCRolePowerRepository.Entities; }
        }

        public IQueryable<ZCPower> ZCPower
        {
            get { return ZCPowerRepository.Entities; }
        }

        public IQueryable<UserAdminRole> UserAdminRole
        {
            get { return UserAdminRoleRepository.Entities; }
        }

        public IQueryable<Goods> Good
        {
            get { return GoodRepository.Entities; }
        }

        public IQueryable<GoodType> GoodType
        {
            get { return GoodTypeRepository.Entities; }
        }

        public IQueryable<FootPage> FootPage
        {
            get { return FootPageRepository.Entities; }
        }

        public IQueryable<SetIndexBaseNumber> SetIndexBaseNumber
        {
            get { return SetIndexBaseNumberRepository.Entities; }
        }
        /// <summary>
        /// section_zc 停售
        /// </summary>
        public IQueryable<Sales> Sales
        {
            get { return SalesRepository.Entities; }
        }

        public IQueryable<TermLoansRecord> TermLoansRecord
        {
            get { return TermLoansRecordRepository.Entities; }
        }

        /// <summary>
        /// section_zc 支持奖励管理
        /// </summary>
        public IQueryable<SupportReward> SupportReward
        {
            get { return SupportRewardRepository.Entities; }
        }

        #endregion

        /// <summary>
        /// Returns the shop found by primary key as the result's data, or a NullReference result
        /// with no data when no shop has that key.
        /// </summary>
        public virtual OperationResult GetBusinessShopById(int key)
        {
            try
            {
                // A thrown lookup and a missing row end the same way: both fall through to the
                // NullReference result after the try block.
                BusinessShop model = BusinessShopRepository.GetByKey(key);
                if (model != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), model);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged only at Debug level, so they are not visible where debug
                // logging is switched off.
                Logger.Debug("GetBusinessShopById:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NullReference, OperationResultType.NullReference.ToDescription());
        }

        /// <summary>
        /// Returns one page of shops, newest Id first, optionally filtered by a search term matched
        /// against the address or the name.
        /// </summary>
        public virtual OperationResult GetBusinessShopList(int page, int pagesize, string name)
        {
            try
            {
                List<BusinessShop> model = new List<BusinessShop>();
                // A null or empty name skips the filter, so the whole table is paged.
                if (string.IsNullOrEmpty(name))
                {
                    // With ToPagedList's 1-based page index, page 2 and pagesize 10 yield the
                    // shops ranked 11th to 20th by descending Id.
                    model = BusinessShops.OrderByDescending(s => s.Id).ToPagedList(page, pagesize);
                }
                else
                {
                    // Contains is a substring test on either field, so name "12" matches a shop
                    // whose address holds "12" even when its name does not; ordering happens after
                    // filtering so pages stay stable for the same term.
                    model = BusinessShops.Where(s => s.ShopAdress.Contains(name) || s.ShopName.Contains(name)).OrderByDescending(s => s.Id).ToPagedList(page, pagesize);
                }

                // Success is returned even when the page is empty, so callers must check the list
                // count rather than the result type to detect no matches.
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), model);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetBusinessShopList:" + ex.ToString());
            }
            // Reached only after an exception; the caller gets a generic Error with the message
            // "查询失败" and no list.
            return new OperationResult(OperationResultType.Error, "查询失败");
        }
        

        /// <summary>
        /// Inserts a batch of shops and reports success when the repository returns a positive
        /// count, so a partial write that affects at least one row still counts as success.
        /// </summary>
        public virtual OperationResult InsertBusinessShop(List<BusinessShop> models, OperationInfo operation)
        {
            //插入
            var i = BusinessShopRepository.Insert(models, true);
            //操作日志
            var logm = operation.ConvertToEntity<OperationLog>();
            // The date, category number, category and role name are fixed values shared by both
            // insert overloads and the update method; keep all three in step so their log rows
            // stay in one category.
            logm.AddDate = DateTime.Now;
            logm.CategoryNum = 91;
            logm.Category = MyEnum.OperationLogEnum.商城页面1;
            // RoleName is set to the literal "无" because the log row is built from OperationInfo,
            // which supplies no role.
            logm.RoleName = "无";

            // The log row is written on both branches, so every attempt that returns from the
            // repository leaves one log entry; an exception thrown by Insert skips logging
            // entirely and reaches the caller, as this method has no try block.
            if (i > 0)
            {
                logm.Description = "插入InsertBusinessShop成功";
                // The shop write happens before this log write, so a failing log insert surfaces
                // as an exception after the shop rows are already written.
                OperationLogRepository.Insert(logm, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                logm.Description = "插入InsertBusinessShop失败";
                OperationLogRepository.Insert(logm, true);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
        }

        /// <summary>
        /// Single-shop overload of the batch insert above; it follows the same order of shop write,
        /// then one log row, and uses the same success test on the returned count.
        /// </summary>
        public virtual OperationResult InsertBusinessShop(BusinessShop model, OperationInfo operation)
        {
            //插入
            var i = BusinessShopRepository.Insert(model, true);
            //操作日志
            var logm = operation.ConvertToEntity<OperationLog>();
            logm.AddDate = DateTime.Now;
            logm.CategoryNum = 91;
            logm.Category = MyEnum.OperationLogEnum.商城页面1;
            logm.RoleName = "无";

            if (i > 0)
            {
                logm.Description = "插入InsertBusinessShop成功";
                OperationLogRepository.Insert(logm, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                logm.Description = "插入InsertBusinessShop失败";
                OperationLogRepository.Insert(logm, true);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
        }

        /// <summary>
        /// Updates one shop and logs the outcome with the same fixed category values as the
        /// inserts; only the description text differs.
        /// </summary>
        public virtual OperationResult UpdateBusinessShop(BusinessShop model, OperationInfo operation)
        {

            // A zero count from Update, for example when no row matched the entity, leads to the
            // failure branch and an Error result rather than an exception.
            var i = BusinessShopRepository.Update(model, true);
            //操作日志
            var logm = operation.ConvertToEntity<OperationLog>();

            logm.AddDate = DateTime.Now;
            logm.CategoryNum = 91;
            logm.Category = MyEnum.OperationLogEnum.商城页面1;
            logm.RoleName = "无";

            // The count decides both the log description and the result type, so the log always
            // agrees with what the caller is told.
            if (i > 0)
            {
                logm.Description = "UpdateBusinessShop成功";
                OperationLogRepository.Insert(logm, true);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                // The failure description is logged before the Error result is returned, so failed
                // updates stay traceable in the operation log.
                logm.Description = "UpdateBusinessShop失败";
                OperationLogRepository.Insert(logm, true);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
        }


       

        
    }
}
