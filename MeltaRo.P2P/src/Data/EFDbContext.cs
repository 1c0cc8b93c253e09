/*
 * Sets up the Entity Framework context that the admin back end uses to reach its data. MEF exports
 * it as a DbContext under the EFUnitOfWorkContext.ContextContract name, so unit-of-work code that
 * imports that contract gets this class. The static constructor runs first and turns off database
 * initialization. Each instance then connects through the MeltaRoP2P connection string and exposes
 * one DbSet per mapped entity. OnModelCreating adjusts the conventions-built model before EF
 * caches it.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data
{
    /// <summary>
    /// 后台的 Code First 数据上下文，与会员站共用一个数据库；表由数据库脚本建立，不由 EF 初始化
    /// </summary>
    [Export(EFUnitOfWorkContext.ContextContract, typeof(DbContext))]
    public class EFDbContext : DbContext
    {
        /// <summary>
        /// The runtime runs a static constructor once, before the type is first used, so the
        /// initializer is already switched off when any instance builds or touches the model.
        /// </summary>
        static EFDbContext()
        {
            // With a null initializer, EF never creates, migrates or compares the schema with the
            // model. If an entity and its table disagree, the error appears only when a query or
            // save runs, not at startup.
            Database.SetInitializer<EFDbContext>(null);
        }

        /// <summary>
        /// 使用配置文件中名为 MeltaRoP2P 的连接字符串
        /// </summary>
        public EFDbContext()
            : base("name=MeltaRoP2P")
        {
            // 行也由前台站点写入，且试用安装与登录日志不填管理员的必填项：保存时不做数据注解验证
            Configuration.ValidateOnSaveEnabled = false;
        }

        /// <summary>
        /// Each DbSet property puts its entity type into the model. Adding one also needs a
        /// matching table from the database scripts, because nothing here creates it.
        /// </summary>
        public DbSet<Model.Admins.Admin> Admin { get; set; }

        public DbSet<Model.Admins.Module> Module { get; set; }

        public DbSet<Model.Admins.Operation> Operation { get; set; }

        public DbSet<Model.Admins.OperationLog> OperationLog { get; set; }

        public DbSet<Model.Admins.Role> Role { get; set; }

        /// <summary>
        /// AuthLogin has a Guid key. Under the Guid convention in OnModelCreating, code must set
        /// that key before inserting.
        /// </summary>
        public DbSet<Model.Auths.AuthLogin> AuthLogin { get; set; }

        public DbSet<Model.User.Users> Users { get; set; }

        public DbSet<Model.User.ChangeAssetsLog> ChangeAssetsLog { get; set; }

        public DbSet<Model.User.LoginLog> LoginLog { get; set; }

        public DbSet<Model.User.UserInfo> UserInfo { get; set; }

        public DbSet<Model.User.UserLevel> UserLevel { get; set; }

        public DbSet<Model.User.UserPay> UserPay { get; set; }

        public DbSet<Model.User.UserWithdraw> UserWithdraw { get; set; }

        public DbSet<Model.User.UserBank> UserBank { get; set; }

        public DbSet<Model.User.UserPoint> UserPoint { get; set; }

        public DbSet<Model.User.UserPointRule> UserPointRule { get; set; }

        public DbSet<Model.User.UserPointLog> UserPointLog { get; set; }

        public DbSet<Model.User.ProjectTweet> ProjectTweet { get; set; }

        public DbSet<Model.User.Award> Award { get; set; }

        public DbSet<Model.User.LuckyRecord> LuckyRecord { get; set; }

        public DbSet<Model.User.Activity> Activity { get; set; }

        public DbSet<Model.User.ActivityRegistration> ActivityRegistration { get; set; }

        public DbSet<Model.User.UserRedPacket> UserRedPacket { get; set; }

        /// <summary>
        /// The Zc entities and the Banks, Contents, Settings and UIs entities that follow share
        /// this same context and connection. A single SaveChanges therefore commits pending changes
        /// across all of them together.
        /// </summary>
        public DbSet<Model.Zc.Bonus> Bonus { get; set; }

        public DbSet<Model.Zc.BonusDetail> BonusDetail { get; set; }

        public DbSet<Model.Zc.BookProject> BookProject { get; set; }

        public DbSet<Model.Zc.BusinessShop> BusinessShop { get; set; }

        public DbSet<Model.Zc.Credential> Credential { get; set; }

        public DbSet<Model.Zc.FinancialStatement> FinancialStatement { get; set; }

        public DbSet<Model.Zc.FootPage> FootPage { get; set; }

        public DbSet<Model.Zc.Goods> Goods { get; set; }

        public DbSet<Model.Zc.GoodType> GoodType { get; set; }

        public DbSet<Model.Zc.OpenShopPlan> OpenShopPlan { get; set; }

        public DbSet<Model.Zc.Orders> Orders { get; set; }

        public DbSet<Model.Zc.ProductEvolves> ProductEvolves { get; set; }

        public DbSet<Model.Zc.ProductOrders> ProductOrders { get; set; }

        public DbSet<Model.Zc.ProjectComment> ProjectComment { get; set; }

        public DbSet<Model.Zc.ProjectStar> ProjectStar { get; set; }

        public DbSet<Model.Zc.ProjectTrendsTime> ProjectTrendsTime { get; set; }

        public DbSet<Model.Zc.QuitOut> QuitOut { get; set; }

        public DbSet<Model.Zc.SetIndexBaseNumber> SetIndexBaseNumber { get; set; }

        public DbSet<Model.Zc.SupportReward> SupportReward { get; set; }

        public DbSet<Model.Zc.UserAdminRole> UserAdminRole { get; set; }

        public DbSet<Model.Zc.ZCIndustry> ZCIndustry { get; set; }

        public DbSet<Model.Zc.ZCPower> ZCPower { get; set; }

        public DbSet<Model.Zc.ZCProjectYield> ZCProjectYield { get; set; }

        public DbSet<Model.Zc.ZCProjects> ZCProjects { get; set; }

        public DbSet<Model.Zc.ZCRolePower> ZCRolePower { get; set; }

        public DbSet<Model.Banks.Address> Address { get; set; }

        public DbSet<Model.Banks.BankManager> BankManager { get; set; }

        public DbSet<Model.Banks.MyBankCard> MyBankCard { get; set; }

        public DbSet<Model.Banks.Payment> Payment { get; set; }

        public DbSet<Model.Authentications.Authentication> Authentication { get; set; }

        public DbSet<Model.Auths.Auth> Auth { get; set; }

        public DbSet<Model.Contents.Content> Content { get; set; }

        public DbSet<Model.Contents.ContentCategory> ContentCategory { get; set; }

        public DbSet<Model.Settings.Message.EmailConfiguration> EmailConfiguration { get; set; }

        public DbSet<Model.Settings.Message.MessageCore> MessageCore { get; set; }

        public DbSet<Model.Settings.Message.MessageMode> MessageMode { get; set; }

        public DbSet<Model.Settings.Message.MessageTypes> MessageTypes { get; set; }

        public DbSet<Model.Settings.Message.SMSConfiguration> SMSConfiguration { get; set; }

        public DbSet<Model.Settings.BasicSettings> BasicSettings { get; set; }

        public DbSet<Model.Settings.SetWebInfo> SetWebInfo { get; set; }

        public DbSet<Model.Settings.StandardAgrement> StandardAgrement { get; set; }

        public DbSet<Model.Settings.StandardNav> StandardNav { get; set; }

        public DbSet<Model.Settings.StandardOnlineCustomer> StandardOnlineCustomer { get; set; }

        public DbSet<Model.Settings.StandardPay> StandardPay { get; set; }

        public DbSet<Model.Settings.StandardPrompt> StandardPrompt { get; set; }

        public DbSet<Model.Settings.SysSetting> SysSetting { get; set; }

        public DbSet<Model.UIs.AppHomeImages> AppHomeImages { get; set; }

        public DbSet<Model.UIs.HomeImages> HomeImages { get; set; }

        public DbSet<Model.UIs.Links> Links { get; set; }

        public DbSet<Model.UIs.Navigation> Navigation { get; set; }

        public DbSet<Model.UIs.SEO> SEO { get; set; }

        /// <summary>
        /// Sales is a partial class. Every public mapped property from all of its parts, including
        /// ProjectId, becomes a column.
        /// </summary>
        public DbSet<Model.Zc.Sales> Sales { get; set; }

        public DbSet<Model.Zc.TermLoansRecord> TermLoansRecord { get; set; }

        /// <summary>
        /// EF calls this once per context type when it first builds the model, then reuses the
        /// cached model for the life of the AppDomain. Changes here only take effect after a
        /// restart.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // The enum views share their column with the number property beside them, and the
            // shared AuthLogins table has no Sex column.
            modelBuilder.Entity<Model.Admins.Admin>().Ignore(m => m.Status);
            // An ignored property is never loaded from the database or written back. Whatever
            // value it holds comes only from code on the entity.
            modelBuilder.Entity<Model.Admins.OperationLog>().Ignore(m => m.Category);
            // Without this Ignore, EF would include Sex in its SQL for AuthLogin rows and the
            // command would fail.
            modelBuilder.Entity<Model.Auths.AuthLogin>().Ignore(m => m.Sex);
            // Guid keys are made in code (CombHelper.NewComb), not by the database.
            modelBuilder.Properties<Guid>().Where(p => p.Name == "Id")
                .Configure(p => p.HasDatabaseGeneratedOption(DatabaseGeneratedOption.None));

            // This builds a self-referencing tree of modules. A module with a null ParentId is a
            // root, and SubModules holds the children whose ParentId points back to it.
            modelBuilder.Entity<Model.Admins.Module>().HasOptional(m => m.Parent).WithMany(m => m.SubModules).HasForeignKey(m => m.ParentId);
            // Address uses the same optional-parent pattern, with a null ParentId marking a
            // top-level entry and SubAddress holding its children.
            modelBuilder.Entity<Model.Banks.Address>().HasOptional(m => m.Parent).WithMany(m => m.SubAddress).HasForeignKey(m => m.ParentId);
            // MapLeftKey names the column for the entity that HasMany was called on (Role), and
            // MapRightKey names the column for the other side. These table and column names must
            // match the scripted tables exactly.
            modelBuilder.Entity<Model.Admins.Role>().HasMany(m => m.Admins).WithMany(m => m.Roles)
                .Map(m => m.ToTable("RoleAdmins").MapLeftKey("Role_Id").MapRightKey("Admin_Id"));
            // The RoleModules join table links roles to modules, using the same left-is-Role
            // column order.
            modelBuilder.Entity<Model.Admins.Role>().HasMany(m => m.Modules).WithMany(m => m.Roles)
                .Map(m => m.ToTable("RoleModules").MapLeftKey("Role_Id").MapRightKey("Module_Id"));
            // The RoleOperations join table links roles to operations. Operation has a Guid key,
            // so Operation_Id holds Guid values.
            modelBuilder.Entity<Model.Admins.Role>().HasMany(m => m.Operations).WithMany(m => m.Roles)
                .Map(m => m.ToTable("RoleOperations").MapLeftKey("Role_Id").MapRightKey("Operation_Id"));
        }
    }
}
