/*
 * Defines an Entity Framework DbContext that reaches its database through the "ZCEntities"
 * connection string in the application configuration and exposes one DbSet per entity type. The
 * model is not built from these classes: OnModelCreating throws, so the mapping must come from
 * model metadata referenced by that connection string. Callers create a context, query or change
 * entities through the sets, and persist changes with SaveChanges.
 */
namespace WellaRen.Common.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    /// <summary>
    /// DbContext fills each public get/set DbSet property when the context is constructed, so the
    /// sets below are usable without further setup.
    /// </summary>
    public class ZCEntities : DbContext
    {
        /// <summary>
        /// The "name=" form makes Entity Framework look the connection string up in the
        /// configuration file only. If the entry is missing, construction fails instead of falling
        /// back to a database chosen by convention.
        /// </summary>
        public ZCEntities()
            : base("name=ZCEntities")
        {
        }
    
        /// <summary>
        /// Entity Framework calls this only when it must build the model from code. That happens
        /// when the connection string does not load the model from mapping metadata.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops Entity Framework from quietly inferring a Code First model from
            // the entity classes. Without it, a mis-set connection string could produce a model
            // that does not match the database.
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// Each set is matched to the model by its element type, not by its property name. Using a
        /// set whose type is not in the loaded model fails.
        /// </summary>
        public DbSet<C__MigrationHistory> C__MigrationHistory { get; set; }
        public DbSet<Activity> Activity { get; set; }
        public DbSet<ActivityRegistration> ActivityRegistration { get; set; }
        public DbSet<Address> Address { get; set; }
        public DbSet<Admins> Admins { get; set; }
        public DbSet<AppHomeImage> AppHomeImage { get; set; }
        public DbSet<Auth> Auth { get; set; }
        public DbSet<Authentication> Authentication { get; set; }
        public DbSet<AuthLogins> AuthLogins { get; set; }
        public DbSet<Award> Award { get; set; }
        public DbSet<BandManager> BandManager { get; set; }
        public DbSet<BasicSettings> BasicSettings { get; set; }
        public DbSet<Bonus> Bonus { get; set; }
        public DbSet<BonusDetail> BonusDetail { get; set; }
        public DbSet<BookProductRecord> BookProductRecord { get; set; }
        public DbSet<BookProject> BookProject { get; set; }
        public DbSet<BusinessShop> BusinessShop { get; set; }
        public DbSet<CheckTime> CheckTime { get; set; }
        public DbSet<Content> Content { get; set; }
        public DbSet<ContentCategory> ContentCategory { get; set; }
        public DbSet<Credential> Credential { get; set; }
        public DbSet<EmailConfiguration> EmailConfiguration { get; set; }
        public DbSet<FinancialStatement> FinancialStatement { get; set; }
        public DbSet<FollowProject> FollowProject { get; set; }
        public DbSet<FootPage> FootPage { get; set; }
        public DbSet<Goods> Goods { get; set; }
        public DbSet<GoodType> GoodType { get; set; }
        public DbSet<HomeImage> HomeImage { get; set; }
        public DbSet<Links> Links { get; set; }
        public DbSet<LoginLog> LoginLog { get; set; }
        public DbSet<LoginRecord> LoginRecord { get; set; }
        public DbSet<LuckyRecord> LuckyRecord { get; set; }
        public DbSet<MessageCore> MessageCore { get; set; }
        public DbSet<MessageMode> MessageMode { get; set; }
        /// <summary>
        /// MessageType and MessageTypes are separate entity types. Each has its own set, and each
        /// must be mapped on its own.
        /// </summary>
        public DbSet<MessageType> MessageType { get; set; }
        public DbSet<MessageTypes> MessageTypes { get; set; }
        public DbSet<Module> Module { get; set; }
        public DbSet<MyBankCard> MyBankCard { get; set; }
        public DbSet<Navigation> Navigation { get; set; }
        public DbSet<OpenShopPlan> OpenShopPlan { get; set; }
        public DbSet<Operation> Operation { get; set; }
        public DbSet<OperationLog> OperationLog { get; set; }
        public DbSet<Orders> Orders { get; set; }
        public DbSet<Payment> Payment { get; set; }
        public DbSet<ProductEvolves> ProductEvolves { get; set; }
        public DbSet<ProductOrders> ProductOrders { get; set; }
        public DbSet<ProductReceiveAddress> ProductReceiveAddress { get; set; }
        public DbSet<ProjectComment> ProjectComment { get; set; }
        public DbSet<ProjectSearch> ProjectSearch { get; set; }
        public DbSet<ProjectStar> ProjectStar { get; set; }
        public DbSet<ProjectTrendsTime> ProjectTrendsTime { get; set; }
        public DbSet<ProjectTweet> ProjectTweet { get; set; }
        public DbSet<QuitOut> QuitOut { get; set; }
        public DbSet<Role> Role { get; set; }
        public DbSet<Sales> Sales { get; set; }
        public DbSet<SendSms> SendSms { get; set; }
        public DbSet<Seo> Seo { get; set; }
        public DbSet<SetIndexBaseNumber> SetIndexBaseNumber { get; set; }
        public DbSet<SetMessage> SetMessage { get; set; }
        public DbSet<SetWebInfo> SetWebInfo { get; set; }
        public DbSet<SMSConfiguration> SMSConfiguration { get; set; }
        public DbSet<SupportReward> SupportReward { get; set; }
        public DbSet<SysSetting> SysSetting { get; set; }
        public DbSet<TChangeAssetsLog> TChangeAssetsLog { get; set; }
        public DbSet<TermLoansRecord> TermLoansRecord { get; set; }
        public DbSet<UserAdminRole> UserAdminRole { get; set; }
        public DbSet<UserBank> UserBank { get; set; }
        public DbSet<UserInfo> UserInfo { get; set; }
        public DbSet<UserLevel> UserLevel { get; set; }
        public DbSet<UserPay> UserPay { get; set; }
        public DbSet<UserPoint> UserPoint { get; set; }
        public DbSet<UserPointLog> UserPointLog { get; set; }
        public DbSet<UserPointRule> UserPointRule { get; set; }
        public DbSet<UserRedPacket> UserRedPacket { get; set; }
        /// <summary>
        /// Users is the set whose element type is the Users class. Queries here are separate from
        /// the UserInfo set and are not linked to it by this class.
        /// </summary>
        public DbSet<Users> Users { get; set; }
        public DbSet<UserWithdraw> UserWithdraw { get; set; }
        public DbSet<ZCIndustry> ZCIndustry { get; set; }
        public DbSet<ZCPower> ZCPower { get; set; }
        public DbSet<ZCProjects> ZCProjects { get; set; }
        public DbSet<ZCProjectYield> ZCProjectYield { get; set; }
        public DbSet<ZCRolePower> ZCRolePower { get; set; }
        /// <summary>
        /// These sets follow the same rules as the rest. A new set added here also needs its entity
        /// added to the model metadata, because OnModelCreating will not map it.
        /// </summary>
        public DbSet<StandardAgrement> StandardAgrement { get; set; }
        public DbSet<StandardNav> StandardNav { get; set; }
        public DbSet<StandardOnlineCustomer> StandardOnlineCustomer { get; set; }
        public DbSet<StandardPay> StandardPay { get; set; }
        public DbSet<StandardPrompt> StandardPrompt { get; set; }
    }
}
