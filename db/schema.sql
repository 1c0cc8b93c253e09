-- The member site's tables (ZCEntities in WellaRen.Common.Models) in SQLite form; the SQLite file that
-- stands in for the SQL Server database is made from this script when it is absent.

CREATE TABLE [Activity] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ActivityName] nvarchar,
    [ActivityContent] nvarchar,
    [AddTime] datetime,
    [ActivityImage] nvarchar,
    [ActivityBackground] nvarchar,
    [ActivityStartTime] datetime,
    [ActivityEndTime] datetime
);

CREATE TABLE [ActivityRegistration] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ActivityId] int,
    [UserPhone] nvarchar,
    [UserName] nvarchar,
    [ActivityRegName] nvarchar,
    [ActivityRegPhone] nvarchar,
    [AddTime] datetime
);

CREATE TABLE [Address] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar,
    [Description] nvarchar,
    [ZIP] nvarchar,
    [Code] nvarchar,
    [ParentId] int,
    [IsDeleted] bit,
    [AddDate] datetime,
    [Status] int,
    [IsHot] bit
);

CREATE TABLE [Admins] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar,
    [RealName] nvarchar,
    [Password] nvarchar,
    [Email] nvarchar,
    [Mobile] nvarchar,
    [Tel] nvarchar,
    [Sign] nvarchar,
    [Status] int,
    [IsDeleted] bit,
    [AddDate] datetime,
    [UserRole] nvarchar
);

CREATE TABLE [AppHomeImage] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar,
    [Title] nvarchar,
    [Content] nvarchar,
    [Img] nvarchar,
    [Url] nvarchar,
    [IsDeleted] bit,
    [AddDate] datetime,
    [BackColor] nvarchar,
    [Place] int
);

CREATE TABLE [Auth] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar,
    [Url] nvarchar,
    [AppId] nvarchar,
    [AppSecret] nvarchar,
    [Icon] nvarchar,
    [IsEnbale] bit,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [AuthLogins] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar,
    [Photo] nvarchar,
    [OpenId] nvarchar,
    [IsEnbale] bit,
    [AuthName] nvarchar,
    [AuthId] int,
    [Use_Id] int,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [Authentication] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar,
    [AuthenticationIcon] nvarchar,
    [NoAuThenticationIcon] nvarchar,
    [DisEnableIcon] nvarchar,
    [IsEnable] bit,
    [AddUser] int,
    [Sort] int,
    [AuthenticationMonery] decimal(18,2),
    [IsAuthenticationMoney] bit,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [Award] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AwardTypeId] int,
    [AwardName] nvarchar,
    [Probability] decimal(18,2),
    [AddDate] datetime,
    [IsDeleted] bit
);

CREATE TABLE [BandManager] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [CutName] nvarchar,
    [Name] nvarchar,
    [Icon] nvarchar,
    [IsEnbale] bit,
    [Rate] float,
    [Sort] int,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [BasicSettings] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar,
    [Url] nvarchar,
    [Tel] nvarchar,
    [Logo] nvarchar,
    [Pwd] nvarchar,
    [BeiAn] nvarchar,
    [Fax] nvarchar,
    [Email] nvarchar,
    [Address] nvarchar,
    [Zip] nvarchar,
    [Contact] nvarchar,
    [bill] int,
    [ClosingDate] int,
    [CollectionDay] int,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [Bonus] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectId] int,
    [BonusStartTime] datetime,
    [BonusEndTime] datetime,
    [Periods] nvarchar,
    [BonusYear] nvarchar,
    [ThisReturnRate] decimal(18,2),
    [AddTime] datetime
);

CREATE TABLE [BonusDetail] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [BonusNum] int,
    [UserId] int,
    [UserName] nvarchar,
    [Investment] decimal(18,2),
    [ShareRatio] decimal(18,2),
    [DividendAmount] decimal(18,2),
    [AddTime] datetime
);

CREATE TABLE [BookProductRecord] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserId] int,
    [ProjectId] int,
    [SupportRewardId] int,
    [AddTime] datetime,
    [IsDelete] bit
);

CREATE TABLE [BookProject] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserId] int,
    [ProjectId] int,
    [BookNum] int,
    [BookMoney] decimal(18,2),
    [AddTime] datetime,
    [ProjectStatus] int,
    [IsBook] bit,
    [Source] nvarchar
);

CREATE TABLE [BusinessShop] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserId] int,
    [ProjectId] int,
    [ShopAdress] nvarchar,
    [ShopReadyMoney] decimal(18,2),
    [ByReadyToGoingCycle] int,
    [GainToDividendsTime] datetime,
    [ShopArea] float,
    [GuestFlux] int,
    [OneConsumption] decimal(18,2),
    [LastYearIncome] decimal(18,2),
    [LastYearGain] decimal(18,2),
    [LastQuarterIncome] decimal(18,2),
    [LastQuarterGain] decimal(18,2),
    [ShopName] nvarchar,
    [SortOrder] int,
    [ToDividendDays] int,
    [AddTime] datetime
);

CREATE TABLE [CheckTime] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserId] int,
    [Status] int,
    [ProjectId] int,
    [CheckSuccessTime] datetime,
    [CheckSuccessTimeUser] nvarchar,
    [PreHeatTime] datetime,
    [PreHeatTimeUser] nvarchar,
    [PreHeatedTime] datetime,
    [PreHeatedTimeUser] nvarchar,
    [FangKuanTime] datetime,
    [FangKuanTimeUser] nvarchar,
    [XuanZhiTime] datetime,
    [XuanZhiTimeUser] nvarchar,
    [JingYingTime] datetime,
    [JingYingTimeUser] nvarchar,
    [FenHongTime] datetime,
    [FenHongTimeUser] nvarchar,
    [EndTime] datetime,
    [EndTimeUser] nvarchar,
    [AddTime] datetime
);

CREATE TABLE [Content] (
    [CheckStatus] int,
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [ContentCategoryId] int,
    [Title] nvarchar,
    [ContentInfo] nvarchar,
    [Status] int,
    [Sort] int,
    [Terminal] int,
    [Url] nvarchar,
    [Img] nvarchar,
    [Author] nvarchar,
    [TotalNum] int,
    [Key] nvarchar,
    [KeyWords] nvarchar,
    [Description] nvarchar,
    [SeoTitle] nvarchar,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [ContentCategory] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ParentId] int,
    [Title] nvarchar,
    [Icon] nvarchar,
    [Sort] int,
    [Status] int,
    [Terminal] int,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [Credential] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectId] int,
    [LegalIdCard] int,
    [CreditReport] int,
    [BusinessLicense] int,
    [BusinessLicenseDuplicate] int,
    [RegistrationCertificate] int,
    [RegistrationCertificateDuplicate] int,
    [OrganizationCode] int,
    [OrganizationCodeDuplicate] int,
    [CompanyPhoto] int,
    [SiteLeaseContract] int,
    [FinancialStatement] int,
    [IndustryLicense] int,
    [AddTime] datetime
);

CREATE TABLE [EmailConfiguration] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [SMTPService] nvarchar,
    [SMTPPort] nvarchar,
    [EmailNikeName] nvarchar,
    [EmailAccount] nvarchar,
    [EmailPassWord] nvarchar,
    [AddTime] datetime
);

CREATE TABLE [FinancialStatement] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectId] int,
    [PeriodsId] int,
    [Url] nvarchar,
    [AddTime] datetime
);

CREATE TABLE [FollowProject] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserId] int,
    [ProjectId] int
);

CREATE TABLE [FootPage] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [FootName] nvarchar,
    [FootUrl] nvarchar,
    [FootSort] int,
    [AddTime] datetime,
    [ColSort] int
);

CREATE TABLE [GoodType] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [GoodTypeName] nvarchar,
    [AddTime] datetime
);

CREATE TABLE [Goods] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [GoodName] nvarchar,
    [GoodCount] int,
    [GoodRestCount] int,
    [GoodPoint] int,
    [GoodImg] nvarchar,
    [GoodDes] nvarchar,
    [AddTime] datetime,
    [GoodType] int
);

CREATE TABLE [HomeImage] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar,
    [Title] nvarchar,
    [Content] nvarchar,
    [Img] nvarchar,
    [Url] nvarchar,
    [Terminal] int,
    [IsDeleted] bit,
    [AddDate] datetime,
    [BackColor] nvarchar,
    [Place] int
);

CREATE TABLE [Links] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar,
    [Img] nvarchar,
    [Url] nvarchar,
    [IsDeleted] bit,
    [AddDate] datetime,
    [Type] int,
    [IsFirst] bit,
    [HBContent] nvarchar
);

CREATE TABLE [LoginLog] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [Use_Id] int,
    [Ip] nvarchar,
    [Account] nvarchar,
    [ReturnResult] int,
    [Type] int,
    [Users_Id] int,
    [Description] nvarchar,
    [IsDeleted] bit,
    [AddDate] datetime,
    [Users_Id1] int
);

CREATE TABLE [LoginRecord] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserId] int,
    [LoginIp] nvarchar,
    [IpAddress] nvarchar,
    [LoginType] int,
    [LoginTime] datetime
);

CREATE TABLE [LuckyRecord] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserId] int,
    [AwardId] int,
    [UserName] nvarchar,
    [AwardName] nvarchar,
    [WinningTime] datetime,
    [UserAddress] nvarchar,
    [UserPhone] nvarchar,
    [AddTime] datetime
);

CREATE TABLE [MessageCore] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TypeId] int,
    [ModeId] int,
    [Contents] nvarchar,
    [IsEnable] bit,
    [AddTime] datetime,
    [Theme] nvarchar
);

CREATE TABLE [MessageMode] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ModeName] nvarchar,
    [AddTime] datetime
);

CREATE TABLE [MessageType] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TypeName] nvarchar,
    [AddDate] datetime
);

CREATE TABLE [MessageTypes] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [MessageName] nvarchar,
    [AddTime] datetime
);

CREATE TABLE [Module] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ParentId] int,
    [Name] nvarchar,
    [Url] nvarchar,
    [Icon] nvarchar,
    [Sort] nvarchar,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [MyBankCard] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [Ban_Id] int,
    [Use_Id] int,
    [Name] nvarchar,
    [Address] nvarchar,
    [AddressId] int,
    [IsDefault] bit,
    [Sort] int,
    [BandCard] nvarchar,
    [IsDeleted] bit,
    [AddDate] datetime,
    [BandManager_Id] int,
    [Users_Id] int
);

CREATE TABLE [Navigation] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ParentId] int,
    [Name] nvarchar,
    [Url] nvarchar,
    [Sort] int,
    [Icon] nvarchar,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [OpenShopPlan] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserId] int,
    [ProjectId] int,
    [OpenShopCount] int,
    [BeginReadyCycle] int,
    [ShopAdress] nvarchar,
    [ShopToBusinessTime] datetime,
    [ToDividendTime] datetime,
    [FirstYearToGain] decimal(18,2),
    [OtherPlan] nvarchar,
    [AddTime] datetime
);

CREATE TABLE [Operation] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [Name] nvarchar,
    [ModuleId] int,
    [OperationCode] nvarchar,
    [Sort] int,
    [Icon] nvarchar,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [OperationLog] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [OperationUser] int,
    [CategoryNum] int,
    [UserName] nvarchar,
    [RealName] nvarchar,
    [RoleName] nvarchar,
    [Description] nvarchar,
    [Ip] nvarchar,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [Orders] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [OrderNo] int,
    [OrderTime] datetime,
    [UserId] int,
    [SendTime] datetime,
    [ReceiveTime] datetime,
    [CancelTime] datetime,
    [OrderStatus] int,
    [OrderMark] nvarchar,
    [PayPoint] int,
    [AddTime] datetime,
    [ReceiveName] nvarchar,
    [ReceiveAddress] nvarchar,
    [ReceiveTel] nvarchar,
    [ReceiveZipCode] nvarchar,
    [GoodsName] nvarchar,
    [OrdersGoodsNum] int
);

CREATE TABLE [Payment] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [No] nvarchar,
    [key] nvarchar,
    [CertificatePath] nvarchar,
    [Sign] nvarchar,
    [Url] nvarchar,
    [Icon] nvarchar,
    [parmsValue] nvarchar,
    [ParmsValue2] nvarchar,
    [parmsValue3] nvarchar,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [ProductEvolves] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectId] int,
    [EvolvesSponsor] nvarchar,
    [EvolvesContent] nvarchar,
    [AddTime] datetime
);

CREATE TABLE [ProductOrders] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserId] int,
    [ProjectId] int,
    [SupportRewardId] int,
    [OrderNo] nvarchar,
    [OrderTime] datetime,
    [ReceiveName] nvarchar,
    [ReceiveAddress] nvarchar,
    [ReceiveTel] nvarchar,
    [ReceiveCode] nvarchar,
    [ExpressMailNo] nvarchar,
    [ExpressMailName] nvarchar,
    [OrderMark] nvarchar,
    [IsInvoice] bit,
    [Invoice] nvarchar,
    [AddTime] datetime,
    [IsPay] bit,
    [SupportMoney] decimal(18,2),
    [IsSend] bit,
    [IsDelete] bit,
    [BookProductId] int
);

CREATE TABLE [ProductReceiveAddress] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserId] int,
    [ReceiveName] nvarchar,
    [ReceiveAddress] nvarchar,
    [ReceiveTel] nvarchar,
    [IsDefault] bit,
    [AddTime] datetime
);

CREATE TABLE [ProjectComment] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [FromUserId] int,
    [ProjectId] int,
    [CommentTime] datetime,
    [CommentContent] nvarchar,
    [CommentReferenceId] int,
    [ToUserId] int,
    [status] int,
    [AddTime] datetime,
    [ProjectName] nvarchar,
    [FromUser] nvarchar
);

CREATE TABLE [ProjectSearch] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [SerachKey] nvarchar
);

CREATE TABLE [ProjectStar] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserId] int,
    [ProjectId] int,
    [ProjectStatus] int,
    [ProjectStarRate] int,
    [AddTime] datetime
);

CREATE TABLE [ProjectTrendsTime] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectId] int,
    [PreHeatTime] datetime,
    [FinancedTime] datetime,
    [SuccessTime] datetime,
    [CheckAddressTime] datetime,
    [ZhuangXiuTime] datetime,
    [JingyingTime] datetime,
    [FenhongTime] datetime,
    [AddTime] datetime,
    [IsDeleted] bit
);

CREATE TABLE [ProjectTweet] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [FromUserId] int,
    [ToUserId] int,
    [IsRead] bit,
    [SendTime] datetime,
    [SendContent] nvarchar,
    [FromUserName] nvarchar,
    [ToUserName] nvarchar,
    [AddTime] datetime
);

CREATE TABLE [QuitOut] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserId] int,
    [ProjectId] int,
    [ShareTransfer] nvarchar,
    [ShareRepurchase] nvarchar,
    [AddTime] datetime
);

CREATE TABLE [Role] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar,
    [AddUser] int,
    [Sort] int,
    [Icon] nvarchar,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [SMSConfiguration] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EnterpriseId] nvarchar,
    [Account] nvarchar,
    [PassWord] nvarchar,
    [Interface] nvarchar,
    [extend1] nvarchar,
    [extend2] nvarchar,
    [AddTime] datetime
);

CREATE TABLE [Sales] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Orders] int,
    [Univalent] decimal(18,2),
    [TurnOver] decimal(18,2),
    [Remarks] nvarchar,
    [ProjectId] int,
    [AddTime] datetime,
    [Date] datetime
);

CREATE TABLE [SendSms] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Mobile] nvarchar,
    [Ip] nvarchar,
    [AddTime] datetime,
    [Code] nvarchar,
    [Url] nvarchar,
    [Platform] int,
    [Referer] nvarchar,
    [SessionId] nvarchar
);

CREATE TABLE [Seo] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar,
    [Title] nvarchar,
    [Url] nvarchar,
    [KeyWords] nvarchar,
    [Description] nvarchar,
    [Sort] int,
    [Location] int,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [SetIndexBaseNumber] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AllProjectCount] int,
    [AllPeopleCount] int,
    [AllPreProjectMoney] int,
    [AllSuccessProjectMoney] int,
    [AddTime] datetime
);

CREATE TABLE [SetMessage] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [MessageId] int,
    [UserId] int,
    [AddDate] datetime,
    [IsInside] bit,
    [IsMobile] bit,
    [IsEmail] bit
);

CREATE TABLE [SetWebInfo] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [WebTitle] nvarchar,
    [WebLogo] nvarchar,
    [WebCopyRight] nvarchar,
    [WebTel] nvarchar,
    [WebWeiBoImg] nvarchar,
    [WebWeiXinImg] nvarchar,
    [WebKeywords] nvarchar,
    [WebDescription] nvarchar,
    [AddTime] datetime,
    [WebSource] nvarchar,
    [WebContact] nvarchar
);

CREATE TABLE [StandardAgrement] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar,
    [FileUrl] nvarchar,
    [AddTime] datetime
);

CREATE TABLE [StandardNav] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar,
    [Url] nvarchar,
    [Img] nvarchar,
    [IsEnable] bit,
    [Sort] int,
    [WXPosition] int,
    [Type] int,
    [AddTime] datetime
);

CREATE TABLE [StandardOnlineCustomer] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [OnlineName] nvarchar,
    [OnlineContent] nvarchar,
    [IsEnable] bit,
    [AddTime] datetime
);

CREATE TABLE [StandardPay] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [PayName] nvarchar,
    [PayMerchantId] nvarchar,
    [PayKey] nvarchar,
    [Account] nvarchar,
    [ExtEnd] nvarchar,
    [ExtEnd2] nvarchar,
    [IsEnable] bit,
    [AddTime] datetime
);

CREATE TABLE [StandardPrompt] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [PromptType] nvarchar,
    [PromptContent] nvarchar,
    [IsEnable] bit,
    [AddTime] datetime
);

CREATE TABLE [SupportReward] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectId] int,
    [SupportMoney] decimal(18,2),
    [RewardTitle] nvarchar,
    [RewardContent] nvarchar,
    [RewardDate] nvarchar,
    [PeopleTopLimit] int,
    [PeopleRemain] int,
    [DistributionCost] int,
    [AddTime] datetime,
    [SupportImg] nvarchar,
    [Instruction] nvarchar,
    [Subscription] int
);

CREATE TABLE [SysSetting] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [SettingName] nvarchar,
    [Default] bit,
    [RedPacketSwitch] bit,
    [RedPacketConfigByAdmin] nvarchar,
    [RedPacketConfigByWeb] nvarchar,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [TChangeAssetsLog] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [UserId] int,
    [UserName] nvarchar,
    [Category] int,
    [Initialvalues] decimal(18,2),
    [AfterChangeValue] decimal(18,2),
    [ChageValue] decimal(18,2),
    [Status] int,
    [Description] nvarchar,
    [OperationRole] nvarchar,
    [OperationUserId] int,
    [OperationUserName] nvarchar,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [TermLoansRecord] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [LoanAmount] decimal(18,2),
    [Purpose] nvarchar,
    [Entering] nvarchar,
    [Remark] nvarchar,
    [AddTime] datetime,
    [ProjectId] int
);

CREATE TABLE [UserAdminRole] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserId] int,
    [RoleId] nvarchar,
    [AddTime] datetime,
    [UserName] nvarchar,
    [RoleName] nvarchar
);

CREATE TABLE [UserBank] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [BankName] nvarchar,
    [UserId] int,
    [BankNum] nvarchar,
    [BankId] int,
    [BankAdress] nvarchar,
    [IsDefault] bit,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [UserInfo] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [IDCard] nvarchar,
    [UsersId] int,
    [Birthday] datetime,
    [Education] nvarchar,
    [AdmissionYear] nvarchar,
    [graduateInstitutions] nvarchar,
    [Shebao] nvarchar,
    [House] nvarchar,
    [Hunyin] nvarchar,
    [qq] nvarchar,
    [ww] nvarchar,
    [ContactMan] nvarchar,
    [Relationship] nvarchar,
    [Tel] nvarchar,
    [ContactMan1] nvarchar,
    [Relationship1] nvarchar,
    [Tel1] nvarchar,
    [CompanyName] nvarchar,
    [CompanyType] nvarchar,
    [CompanySize] nvarchar,
    [CompanyTel] nvarchar,
    [CompanyUrl] nvarchar,
    [CompanyAddress] nvarchar,
    [Position] nvarchar,
    [Salary] nvarchar,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [UserLevel] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar,
    [Icon] nvarchar,
    [Credit] int,
    [Authentications] nvarchar,
    [IsAuthentications] bit,
    [Quota] real,
    [IsQuota] bit,
    [ServiceFee] real,
    [IsEnbale] bit,
    [Sort] int,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [UserPay] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserId] int,
    [UserName] nvarchar,
    [TranId] nvarchar,
    [BillNo] nvarchar,
    [Money] decimal(18,2),
    [Fee] decimal(18,2),
    [Way] int,
    [Status] int,
    [OffCertificate] nvarchar,
    [Remark] nvarchar,
    [DealTime] datetime,
    [DealAdmin] int,
    [AdminName] nvarchar,
    [DealInfo] nvarchar,
    [AddIp] nvarchar,
    [IsEnbale] bit,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [UserPoint] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UId] int,
    [Point] int,
    [SignTime] datetime,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [UserPointLog] (
    [Id] uniqueidentifier NOT NULL PRIMARY KEY,
    [UId] int,
    [ChangePoint] int,
    [BeforePoint] int,
    [EndPoint] int,
    [Ext] nvarchar,
    [RuleType] int,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [UserPointRule] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Point] int,
    [Name] nvarchar,
    [PointEnum] int,
    [IsDeleted] bit,
    [AddDate] datetime
);

CREATE TABLE [UserRedPacket] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UsersId] int,
    [ProjectsId] int,
    [BookProjectId] int,
    [Money] decimal(18,2),
    [MinInvestmentMoney] decimal(18,2),
    [ValidTime] datetime,
    [Description] nvarchar,
    [IsDeleted] bit,
    [AddDate] datetime,
    [Activate] datetime,
    [HoursOfUse] datetime,
    [Type] int
);

CREATE TABLE [UserWithdraw] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserId] int,
    [UserName] nvarchar,
    [Money] decimal(18,2),
    [Fee] decimal(18,2),
    [SuccessFee] decimal(18,2),
    [SuccessMoney] decimal(18,2),
    [DealTime] datetime,
    [DealInfo] nvarchar,
    [AddDate] datetime,
    [IsEnbale] bit,
    [DealAdmin] int,
    [AdminName] nvarchar,
    [AddIp] nvarchar,
    [CheckStatus] int,
    [IsDeleted] bit,
    [BankCardNum] nvarchar,
    [WaterNum] nvarchar,
    [BankCode] nvarchar
);

CREATE TABLE [Users] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar,
    [RealName] nvarchar,
    [Tel] nvarchar,
    [Mobile] nvarchar,
    [Sex] int,
    [Email] nvarchar,
    [Photo] nvarchar,
    [Age] int,
    [IsEmail] bit,
    [IsMobile] bit,
    [IsRealName] bit,
    [IDType] nvarchar,
    [IDNum] nvarchar,
    [IDImg] nvarchar,
    [IDImgReverse] nvarchar,
    [Hail] nvarchar,
    [RegisteredResidence] nvarchar,
    [Address] nvarchar,
    [TotalMoney] decimal(18,2),
    [AvailableMoney] decimal(18,2),
    [TestMoney] decimal(18,2),
    [FrozenMoney] decimal(18,2),
    [Interest] decimal(18,2),
    [Income] decimal(18,2),
    [RegisterAward] decimal(18,2),
    [InvestAward] decimal(18,2),
    [Credit] int,
    [Quota] decimal(18,2),
    [QuotaLeft] decimal(18,2),
    [LoanMoney] decimal(18,2),
    [RepaymentMoney] decimal(18,2),
    [NoRepaymentMoney] decimal(18,2),
    [SitePayMoney] decimal(18,2),
    [UserLeavl] int,
    [Password] nvarchar,
    [TakeMoneyPassword] nvarchar,
    [PayPassword] nvarchar,
    [Status] int,
    [UpExtendUserId] int,
    [RegIp] nvarchar,
    [UType] int,
    [IsDeleted] bit,
    [AddDate] datetime,
    [UserLevel_Id] int,
    [NickName] nvarchar,
    [UserPoint] int,
    [IsPay] bit,
    [CompanyOrSingle] int,
    [CompanyName] nvarchar,
    [GainAdress] nvarchar,
    [GainTel] nvarchar,
    [GainCode] nvarchar,
    [PeopleIntroduce] nvarchar,
    [RegTime] nvarchar,
    [InvitationCode] nvarchar,
    [RegPlatform] int,
    [CheckTime] datetime,
    [CheckPeople] int,
    [Source] nvarchar
);

CREATE TABLE [ZCIndustry] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [IndustryTypeName] nvarchar,
    [FatherId] int,
    [AddTime] datetime
);

CREATE TABLE [ZCPower] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [PowerName] nvarchar,
    [PowerUrl] nvarchar,
    [PowerController] nvarchar,
    [PowerAction] nvarchar,
    [AddTime] datetime
);

CREATE TABLE [ZCProjectYield] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE [ZCProjects] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserId] int,
    [ProjectName] nvarchar,
    [WaterNum] nvarchar,
    [ProjectCheckStatus] int,
    [ProjectStatus] int,
    [ProjectPreSetMoney] decimal(18,2),
    [ProjectMoney] decimal(18,2),
    [ProjectInvestor] decimal(18,2),
    [ProjectSingleMoney] decimal(18,2),
    [ProjectAmount] int,
    [BossNum] int,
    [ProjectBoosters] int,
    [ProjectOnlineTime] datetime,
    [ProjectNo] int,
    [ProjectType] int,
    [Category] int,
    [ProjectDes] nvarchar,
    [ProjectOneWord] nvarchar,
    [ProjectShowImage] nvarchar,
    [ProjectBackgroundImage] nvarchar,
    [ProjectResidueAmount] int,
    [ProjectRaiseDay] int,
    [ProjectFinancingEndTime] datetime,
    [PublishTime] datetime,
    [BiddingDate] int,
    [OpenShopPlanDays] int,
    [ControlComent] nvarchar,
    [AddTime] datetime
);

CREATE TABLE [ZCRolePower] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [RoleId] nvarchar,
    [RoleName] nvarchar,
    [PowerId] nvarchar,
    [PowerName] nvarchar,
    [AddTime] datetime
);

CREATE TABLE [__MigrationHistory] (
    [MigrationId] nvarchar(150) NOT NULL PRIMARY KEY,
    [Model] varbinary,
    [ProductVersion] nvarchar
);

CREATE TABLE [RoleAdmins] (
    [Role_Id] int NOT NULL,
    [Admin_Id] int NOT NULL,
    PRIMARY KEY ([Role_Id], [Admin_Id])
);

CREATE TABLE [RoleModules] (
    [Role_Id] int NOT NULL,
    [Module_Id] int NOT NULL,
    PRIMARY KEY ([Role_Id], [Module_Id])
);

CREATE TABLE [RoleOperations] (
    [Role_Id] int NOT NULL,
    [Operation_Id] uniqueidentifier NOT NULL,
    PRIMARY KEY ([Role_Id], [Operation_Id])
);

-- Admin site tables (the admin side's code-first models that the member site does not map)

CREATE TABLE [zc_Sales] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Time] datetime NOT NULL,
    [Remark] nvarchar(255),
    [Status] bit,
    [ProjectId] int NOT NULL,
    [AddTime] datetime NOT NULL
);

CREATE TABLE [zc_TermLoansRecord] (
    [Id] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectId] int NOT NULL,
    [TouShenId] nvarchar(20),
    [TouShenName] nvarchar(150),
    [InvestMoney] nvarchar(50),
    [TouShenAvatar] nvarchar(150),
    [AddTime] datetime NOT NULL
);
