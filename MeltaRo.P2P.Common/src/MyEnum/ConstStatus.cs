using System.ComponentModel;

namespace MeltaRo.P2P.Common.MyEnum
{
    #region 网站会员

    /// <summary>
    /// The members are declared out of numeric order. Because Abnormal is 0,
    /// default(UserStatusEnum) and any unset field read as "不通过" rather than as submitted.
    /// </summary>
    public enum UserStatusEnum
    {
        /// <summary>
        /// 已提交
        /// </summary>
        [Description("已提交")]
        Submitted = 2,
        /// <summary>
        /// 成功
        /// </summary>
        [Description("通过")]
        Normal = 1,
        /// <summary>
        /// 失败
        /// </summary>
        [Description("不通过")]
        Abnormal = 0, 
        /// <summary>
        /// 受限（已实名的会员由后台改为此状态）
        /// </summary>
        [Description("受限")]
        Limit = 3,
    }

    /// <summary>
    /// The numbers 1–4 match PointEnumCHS, so an int cast between the two keeps the meaning.
    /// </summary>
    public enum PointEnum
    {
        /// <summary>
        /// 签到
        /// </summary>
        [Description("签到")]
        Sign = 1,
        /// <summary>
        /// 注册
        /// </summary>
        [Description("注册")]
        Register = 2,
        /// <summary>
        /// 投标
        /// </summary>
        [Description("投标")]
        Bid = 3,
        /// <summary>
        /// 邀请好友
        /// </summary>
        [Description("邀请好友")]
        Invite = 4,
        /// <summary>
        /// The four members below name the same rules as Sign, Register, Bid and Invite, with
        /// the same numbers.
        /// </summary>
        [Description("签到")]
        签到送积分 = 1,
        [Description("注册")]
        注册送积分 = 2,
        [Description("投标")]
        投标送积分 = 3,
        [Description("邀请好友")]
        邀请好友送积分 = 4,
    }

    /// <summary>
    /// This mirrors PointEnum with Chinese member names and the same numbers 1–4.
    /// </summary>
    public enum PointEnumCHS
    {
        /// <summary>
        /// 签到
        /// </summary>
        [Description("签到")]
        签到 = 1,
        /// <summary>
        /// 注册
        /// </summary>
        [Description("注册")]
        注册 = 2,
        /// <summary>
        /// 投标
        /// </summary>
        [Description("投标")]
        投标 = 3,
        /// <summary>
        /// 邀请好友
        /// </summary>
        [Description("邀请好友")]
        邀请好友 = 4,
        /// <summary>
        /// Unlike the other members, this one has no Description attribute and no counterpart in
        /// PointEnum. Values 5 and 6 are not used here.
        /// </summary>
        验证手机送积分 = 7,
    }

    /// <summary>
    /// The numbers run from 1 to 16 with no gaps and no 0. Anything that compares or stores these
    /// as ints depends on them, so add new types after 16 instead of renumbering.
    /// </summary>
    public enum EnumMessageTypes
    {       
        /// <summary>
        /// 注册会员
        /// </summary>
        [System.ComponentModel.Description("注册会员")]
        Register = 1,
        /// <summary>
        /// 实名认证成功
        /// </summary>
        [System.ComponentModel.Description("实名认证成功")]
        RealNameSuccess = 2,
        /// <summary>
        /// 实名认证失败
        /// </summary>
        [System.ComponentModel.Description("实名认证失败")]
        RealNameFail = 3,
        /// <summary>
        /// 找回密码
        /// </summary>
        [System.ComponentModel.Description("找回密码")]
        FindPwd = 4,
        /// <summary>
        /// 修改密码成功
        /// </summary>
        [System.ComponentModel.Description("修改密码成功")]
        UpdatePwdSuccess = 5,
        /// <summary>
        /// 手机验证码
        /// </summary>
        [System.ComponentModel.Description("手机验证码")]
        MobileVerificationCode = 6,
        /// <summary>
        /// 提现失败
        /// </summary>
        [System.ComponentModel.Description("提现失败")]
        WithdrawFail = 7,
        /// <summary>
        /// 发布项目被驳回
        /// </summary>
        [System.ComponentModel.Description("发布项目被驳回")]
        ReleaseProjectFail = 8,
        /// <summary>
        /// 发布项目通过
        /// </summary>
        [System.ComponentModel.Description("发布项目审核成功")]
        ReleaseProjectSuccess = 9,
        /// <summary>
        /// 投资成功（店铺）
        /// </summary>
        [System.ComponentModel.Description("投资成功（店铺）")]
        ProjectInvestmentSuccess = 10,
        /// <summary>
        /// 投资成功（产品）
        /// </summary>
        [System.ComponentModel.Description("投资成功（产品）")]
        ProductInvestmentSuccess = 11,
        /// <summary>
        /// 发货提示（产品）
        /// </summary>
        [System.ComponentModel.Description("发货提示（产品）")]
        ProjectPromptDelivery = 12,
        /// <summary>
        /// 未中奖提示（1元产品）
        /// </summary>
        [System.ComponentModel.Description("未中奖提示（1元产品）")]
        ProductNotWinningTips = 13,
        /// <summary>
        /// 中奖提示（1元产品）
        /// </summary>
        [System.ComponentModel.Description("中奖提示（1元产品）")]
        ProductWinningTips = 14,
        /// <summary>
        /// 项目失败退款
        /// </summary>
        [System.ComponentModel.Description("项目失败退款")]
        ProjectFailureRefund = 15,
        /// <summary>
        /// 分红提示
        /// </summary>
        [System.ComponentModel.Description("分红提示")]
        BonusTips=16,
        

    }


    #endregion

    #region 站内信
    /// <summary>
    /// 消息类型
    /// </summary>
    public enum EnumMessageMode
    {
        /// <summary>
        /// 手机
        /// </summary>
        [System.ComponentModel.Description("手机")]
        Mobile = 1,
        /// <summary>
        /// 邮箱
        /// </summary>
        [System.ComponentModel.Description("邮箱")]
        Email = 2,
        /// <summary>
        /// 站内信
        /// </summary>
        [System.ComponentModel.Description("站内信")]
        LetterStation = 3,
    }

    #endregion

    #region 管理员登录模块

    /// <summary>
    /// 登陆状态
    /// </summary>
    public enum LoginStatusEnum 
    {
        /// <summary>
        /// 密码错误
        /// </summary>
        [System.ComponentModel.Description("密码错误")]
        PwdError = 1,
        /// <summary>
        /// 用户名错误
        /// </summary>
        [System.ComponentModel.Description("用户名错误")]
        UserNameEroor =2,
        /// <summary>
        /// 用户未激活
        /// </summary>
        [System.ComponentModel.Description("用户未激活")]
        NoActivateEroor =3,
        /// <summary>
        /// 验证码错误
        /// </summary>
        [System.ComponentModel.Description("验证码错误")]
        CodeError =4,
        /// <summary>
        /// 其它错误
        /// </summary>
        [System.ComponentModel.Description("其它错误")]
        OthersError = 5,
        /// <summary>
        /// 登陆成功
        /// </summary>
        [System.ComponentModel.Description("登录成功")]
        Success = 6,
        /// <summary>
        /// The four members below are the member-login names of PwdError, UserNameEroor,
        /// OthersError and Success, with the same numbers and texts.
        /// </summary>
        [System.ComponentModel.Description("密码错误")]
        PasswordIncorrect = 1,
        [System.ComponentModel.Description("用户名错误")]
        UserNotExists = 2,
        [System.ComponentModel.Description("其它错误")]
        InternalExceptionOccured = 5,
        [System.ComponentModel.Description("登录成功")]
        LoginSuccess = 6,
    }

    /// <summary>
    /// 登录类型
    /// </summary>
    public enum LoginTypeEnum
    {
        /// <summary>
        /// 后台管理员登录
        /// </summary>
        [Description("管理员登录")]
        AdminLogin = 1,
        /// <summary>
        /// 网站会员登录
        /// </summary>
        [Description("会员登录")]
        MemberLogin = 2,
    }

    #endregion

    #region 积分规则

    /// <summary>
    /// 积分规则
    /// </summary>
    public enum UserPointRuleEnum
    {
         /// <summary>
         /// 签到
         /// </summary>
        [System.ComponentModel.Description("签到")]
        Sign = 1,
         /// <summary>
         /// 注册
         /// </summary>
        [System.ComponentModel.Description("注册")]
        Register = 2,
         /// <summary>
         /// 投资
         /// </summary>
        [System.ComponentModel.Description("投资")]
        Invest = 3,
         /// <summary>
         /// 邮箱认证
         /// </summary>
        [System.ComponentModel.Description("邮箱认证")]
        AuthenticationEmail = 4,
         /// <summary>
         /// 身份验证
         /// </summary>
        [System.ComponentModel.Description("身份验证")]
        AuthenticationIdentity = 5,
        /// <summary>
        /// 项目评论
        /// </summary>
        [System.ComponentModel.Description("项目评论")]
        ProjectComment = 6,
    }
    #endregion

    #region 红包管理模块

    /// <summary>
    /// 发放红包状态
    /// </summary>
    public enum EnumUserRedPacket
    {
        /// <summary>
        /// 未激活
        /// </summary>
        未激活 = 10,
        /// <summary>
        /// 已激活
        /// </summary>
        已激活=20,
        /// <summary>
        /// 可叠加
        /// </summary>
        可叠加 = 25,
        /// <summary>
        /// 已使用
        /// </summary>
        已使用=30,
        /// <summary>
        /// 已过期
        /// </summary>
        已过期=40
    }

    /// <summary>
    /// 红包来源与使用状态，数字沿用 EnumUserRedPacket
    /// </summary>
    public enum RedPacketType
    {
        /// <summary>
        /// 实名认证赠送，未激活
        /// </summary>
        [Description("实名认证送")]
        实名认证送 = 10,
        /// <summary>
        /// 实名认证赠送，可叠加使用
        /// </summary>
        [Description("实名认证送")]
        实名认证送已使用过1 = 25,
        /// <summary>
        /// 已在预约项目中使用
        /// </summary>
        [Description("预约项目使用")]
        BookProject = 30,
    }


    #endregion

    #region 推荐管理模块

    /// <summary>
    /// 首页图片类型
    /// </summary>
    public enum HomeImagesEnum
    {
        /// <summary>
        /// 0 is the unset state, so a new or default value means no position has been chosen.
        /// </summary>
        未设置=0,
        主页轮播图 = 1,
        主页成功项目栏目下面图片 = 2,
        项目投资头部图片 = 3,
        发布项目头部图片 = 4,
        首页行业资讯轮播=5,
    }
    /// <summary>
    /// 手机端图片类型
    /// </summary>
    public enum AppHomeImagesEnum
    {
        /// <summary>
        /// This mirrors HomeImagesEnum member for member, from 0 to 5. The two are separate types,
        /// so a value passes between them only through an int cast.
        /// </summary>
        未设置 = 0,
        主页轮播图 = 1,
        主页成功项目栏目下面图片 = 2,
        项目投资头部图片 = 3,
        发布项目头部图片 = 4,
        首页行业资讯轮播 = 5,
    }

    /// <summary>
    /// 广告内容类型
    /// </summary>
    public enum AdvertisementContentCategoryEnum
    {
        [Description("图片")]
        Image =1,
        [Description("多张图片")]
        Flash=2,
    }
    #endregion

    #region 散标与秒标

    /// <summary>
    /// 终端导航
    /// </summary>
    public enum StandardNavEnum
    {
        /// <summary>
        /// PC端
        /// </summary>
        [Description("PC端")]
        PC = 0,

        /// <summary>
        /// 微信
        /// </summary>
        [Description("微信")]
        Wechat = 1,

        /// <summary>
        /// 移动端
        /// </summary>
        [Description("移动端")]
        APP = 2,

    }
    #endregion

    #region 借款

    /// <summary>
    /// 借款类型枚举
    /// </summary>
    public enum EnumProjectCategory
    {
        /// <summary>
        /// 股权众筹
        /// </summary>
        [Description("股权众筹")]
        Equity =0,

        /// <summary>
        /// 产品众筹
        /// </summary>
        [Description("产品众筹")]
        Product =1,
    }

    /// <summary>
    /// 项目状态
    /// </summary>
    public enum ProjecctStatusEnum
    {
        /// <summary>
        /// 市场人员未提交
        /// </summary>
        [Description("未提交")]
        NoPass = -2,

        /// <summary>
        /// 业务已提交，业务初审中
        /// </summary>
        [Description("待审核")]
        All = 0,

        /// <summary>
        /// 产品审核发布成功
        /// </summary>
        [Description("产品审核发布成功")]
        Success = 1,

        /// <summary>
        /// 产品融资中
        /// </summary>
        [Description("产品融资中")]
        Finance = 2,

        /// <summary>
        /// 预热中
        /// </summary>
        [Description("产品预热中")]
        PreHeat = 3,

        /// <summary>
        /// 产品融资完成
        /// </summary>
        [Description("产品融资完成")]
        PreHeated = 4,

        /// <summary>
        /// 产品放款完成
        /// </summary>
        [Description("产品放款完成")]
        FangKuan = 5,

     
        
        /// <summary>
        /// 产品选址装修中
        /// </summary>
        [Description("产品选址装修中")]
        XuanZhi = 6,

        /// <summary>
        /// 生产运营中
        /// </summary>
        [Description("产品生产经营中")]
        JingYing = 7,

        /// <summary>
        /// 产品分红中
        /// </summary>
        [Description("产品分红中")]
        FenHong = 8,

      
        /// <summary>
        /// 项目正常结束
        /// </summary>
        [Description("产品结束")]
        End = 9,

        /// <summary>
        /// 项目失败
        /// </summary>
        [Description("产品众筹融资失败")]
        Fail = -2,


    }
    #endregion

    #region 风控审核
    /// <summary>
    /// 项目风控状态
    /// </summary>
    public enum ProjecctCheckStatusEnum
    {
        /// <summary>
        /// 审核失败
        /// </summary>
        [Description("审核失败")]
        Fail = 4,

        /// <summary>
        /// 最终审核成功
        /// </summary>
        [Description("风控最终审核成功")]
        Success = 1,

        /// <summary>
        /// 风控最终审核中
        /// </summary>
        [Description("风控审核通过，最终审核中")]
        CheckEnd = 3,

        /// <summary>
        /// 业务初审中
        /// </summary>
        [Description("业务初审通过，风控审核中")]
        Checking = 2,

        /// <summary>
        /// 待风控发起审核
        /// </summary>
        [Description("待提交审核")]
        PendSubmit = 0
      
    }

    #endregion
    #region  投资状态
    /// <summary>
    /// Negative values (-2, -4, -5, -20) are the rejected or failed outcomes in the Descriptions,
    /// and positive values 1–8 are the normal progression. No member is 0, so
    /// default(InvestmentStatusEnum) matches no status.
    /// </summary>
    public enum InvestmentStatusEnum
    {
        /// <summary>
        /// 待初审核
        /// </summary>
        [Description("待初审核")]
        check = 1,
        /// <summary>
        /// 审核不通过
        /// </summary>
        [Description("审核不通过")]
        nopass = -2,
        /// <summary>
        /// 审核通过
        /// </summary>
        [Description("审核通过")]
        passed = 2,
        /// <summary>
        /// 满标带审
        /// </summary>
        [Description("满标待审")]
        manbiao = 3,
        /// <summary>
        /// 满标审核通过
        /// </summary>
        [Description("满标审核通过,开始计算利息")]
        begin = 4,

        /// <summary>
        /// 满标打回
        /// </summary>
        [Description("满标审核不通过，没自动返款流标")]
        manbiao_nopassed=-4,

        /// <summary>
        /// 流标
        /// </summary>
        [Description("流标")]
        liubiao = -5,
        /// <summary>
        /// 还款中
        /// </summary>
        [Description("还款中")]
        backing = 5,
        /// <summary>
        /// 已还完
        /// </summary>
        [Description("已还完")]
        backed = 6,

        /// <summary>
        /// 逾期
        /// </summary>
        [Description("逾期标")]
        Pass=7,
        /// <summary>
        /// 已结束
        /// </summary>
        [Description("已结束")]
        end = 8,

        /// <summary>
        /// 逾期坏标
        /// </summary>
        [Description("逾期标审核为坏标")]
        Bad=-20
    }
    #endregion
    #region 资金变动日志
     /// <summary>
     /// Categories are grouped by number. 20 is bidding, 110 and 111 are the two recharge kinds,
     /// 120 is withdrawal, 140 is red packets and 250 is refunds. No member is 0, so an unset
     /// category matches none of them.
     /// </summary>
     public enum ChangeAssetsLogCategoryEnum
    { [Description("投标")]
      投标 = 20,
     [Description("线上充值")]
      线上充值 = 110,
     [Description("线下充值")]
      线下充值 = 111,
     [Description("提现")]
      提现 = 120,
      [Description("提现失败")]
      XianJinTiXian_Fail = 121,
      [Description("红包")]
      红包=140,
      [Description("返款")]
      返款 = 250,
    }

    #endregion



    #region 还款状态
    /// <summary>
    /// By their Descriptions, values 1–7 are bills not yet settled (issued, partly repaid, in
    /// collection, or advanced). Values 8–10 are the three repaid variants: on time, overdue, and
    /// partly overdue.
    /// </summary>
    public enum BillStatusEnum
    {
        /// <summary>
        /// 已出账
        /// </summary>
        [Description("已出账")]
        已出账 = 1,
        /// <summary>
        /// 部分还款
        /// </summary>
        [Description("部分还款")]
        部分还款 = 2,
        /// <summary>
        /// 催收中
        /// </summary>
        [Description("催收中")]
        催收中=3,
        /// <summary>
        /// 部分逾期催收
        /// </summary>
        [Description("逾期催收-部分")]
        部分逾期催收=4,
        /// <summary>
        /// 逾期催收
        /// </summary>
        [Description("逾期催收")]
        逾期催收=5,
        /// <summary>
        /// 逾期垫付
        /// </summary>
        [Description("逾期垫付")]
        逾期垫付=6,
        /// <summary>
        /// 部分逾期垫付
        /// </summary>
        [Description("逾期垫付-部分")]
        部分逾期垫付=7,
        /// <summary>
        /// 已还款了
        /// </summary>
        [Description("已还款")]
        已还款 = 8,

        /// <summary>
        /// 逾期还款
        /// </summary>
        [Description("已还款-逾期")]
        逾期还款=9,
        /// <summary>
        /// This is the last of the repaid variants, and it is the only member without a summary
        /// comment.
        /// </summary>
        [Description("已还款-部分逾期")]
        部分逾期还款=10,
    }
    #endregion

    #region 操作日志

    /// <summary>
    /// Numbers are grouped by module in blocks of ten. 10 is login, 20s are admins, 30s roles, 40s
    /// user levels, 50s standards, 60s loans, 70s recharges, 80s withdrawals, 90–100 fund changes,
    /// 110s addresses and 120s site settings. In the 60s block 62 is unused. Numbers such as 110
    /// and 120 also occur in ChangeAssetsLogCategoryEnum with other meanings, so a stored int needs
    /// to be read together with the enum it came from.
    /// </summary>
    public enum OperationLogEnum
    {
        #region 登陆模块
        /// <summary>
        /// 登陆
        /// </summary>
        [Description("登陆")]
        Login = 10,
        #endregion

        #region 管理员管理模块
        /// <summary>
        /// 插入管理员
        /// </summary>
        [Description("插入管理员")]
        InsertAdmin = 20,

        /// <summary>
        /// 更新管理员
        /// </summary>
        [Description("更新管理员")]
        UpdateAdmin = 21,

        #endregion

        #region 管理员角色模块
        /// <summary>
        /// 更新角色
        /// </summary>
        [Description("更新角色")]
        UpdateRole = 30,

        /// <summary>
        /// 插入角色
        /// </summary>
        [Description("插入角色")]
        InsertRole = 31,

        #endregion

        #region  用户等级模块

        /// <summary>
        /// 更新等级
        /// </summary>
        [Description("更新角色")]
        UpdateUserLevel =40,

        /// <summary>
        /// 插入等级
        /// </summary>
        [Description("更新角色")]
        InsertUserlevel =41,

        #endregion

        #region 项目标
        /// <summary>
        /// 插入标
        /// </summary>
        [Description("插入标")]
        InsertStandard = 51,

        /// <summary>
        /// 更新标
        /// </summary>
        [Description("更新标")]
        UpdateStandard = 50,

        /// <summary>
        /// 删除标
        /// </summary>
        [Description("删除标")]
        DeleteStandard = 52,
        #endregion

        #region  项目借款

        /// <summary>
        /// 插入项目借款
        /// </summary>
        [Description("插入借款")]
        InsertLoan = 61,

        /// <summary>
        /// 更新项目借款
        /// </summary>
        [Description("更新借款")]
        UpdateLoan = 60,

        /// <summary>
        /// 删除项目借款
        /// </summary>
        [Description("删除借款")]
        DeleteLoan = 63,

        #endregion

        #region  充值

        /// <summary>
        /// 更新充值记录
        /// </summary>
        [Description("更新充值")]
        UpdateUserPay = 70,

        /// <summary>
        /// 插入充值记录
        /// </summary>
        [Description("插入充值")]
        InsertUserPay = 71,

     
        #endregion

        #region  提现

        /// <summary>
        /// 更新提现记录
        /// </summary>
        [Description("更新充值记录")]
        UpdateUserWithdraw = 80,

        /// <summary>
        /// 插入提现记录
        /// </summary>
        [Description("插入充值记录")]
        InsertUserWithdraw = 81,
        #endregion

        #region  网站资金账号变动日志

        /// <summary>
        /// 更新资金变动记录
        /// </summary>
        [Description("更新资金变动记录")]
        UpdateChangeAssetsLog = 90,

        /// <summary>
        /// 插入资金变动记录
        /// </summary>
        [Description("插入资金变动记录")]
        InsertChangeAssetsLog = 91,

        /// <summary>
        /// 用户投标
        /// </summary>
        [Description("用户投标")]
        UpdateUserMoney = 100,

        #endregion

        #region desc  地址更新日志
        /// <summary>
        /// 更新地址区域
        /// </summary>
        [Description("更新区域地址")]
        UpdateAddress = 110,
        /// <summary>
        /// 新增地址
        /// </summary>
        [Description("新增区域地址")]
        InsertAddress = 111,
        /// <summary>
        /// 删除地址
        /// </summary>
        [Description("删除区域地址")]
        DeleteAddress = 112,
        #endregion

        #region 系统配置基础类
        /// <summary>
        /// 更新基本信息
        /// </summary>
        [Description("更新网站配置")]
        UpdateBasicSettings =120,
        /// <summary>
        /// 新增基本信息
        /// </summary>
        [Description("新增网站配置")]
        InsertBasicSettings =121,
        /// <summary>
        /// 删除基本信息
        /// </summary>
        [Description("删除网站配置")]
        DeleteBasicSettings =122,
        #endregion

        #region 后台各模块（110-112、120、121 与上面同名同义的成员数字相同）
        [Description("更新区域地址")]
        AddressUpdate = 110,
        [Description("新增区域地址")]
        AddressAdd = 111,
        [Description("删除区域地址")]
        AddressDelete = 112,
        [Description("更新网站配置")]
        更新网站配置 = 120,
        [Description("新增网站配置")]
        网站配置 = 121,
        [Description("账户操作")]
        CateGory_AccountLog = 130,
        [Description("账户登录")]
        CateGory_Login_AccountLog = 131,
        [Description("更新账户")]
        CateGory_Update_AccountLog = 132,
        [Description("删除")]
        Category_Delete = 133,
        [Description("菜单操作")]
        CateGory_MenuLog = 140,
        [Description("新建菜单")]
        CreateMenu = 141,
        [Description("新增")]
        Insert = 150,
        [Description("更新")]
        Update = 151,
        [Description("新增链接")]
        InsertLinkRole = 160,
        [Description("更新链接")]
        UpdateLinkRole = 161,
        [Description("新增项目动态")]
        InsertProjectTweet = 170,
        [Description("更新项目动态")]
        UpdateProjectTweet = 171,
        [Description("新增银行卡")]
        InsertUserBank = 180,
        [Description("更新银行卡")]
        UpdateUserBank = 181,
        [Description("更新会员")]
        UpdateUser = 190,
        [Description("更新头像")]
        UpdateAvarter = 191,
        [Description("会员审核")]
        ValidRegingters = 192,
        [Description("充值信息")]
        RechargeInfo = 200,
        [Description("充值提现")]
        充值提现 = 201,
        [Description("资产管理")]
        assetManagement = 210,
        [Description("商城页面")]
        商城页面1 = 220,
        #endregion
    }
    #endregion

    #region 全站通用枚举

    /// <summary>
    /// 终端类型
    /// </summary>
    public enum TerminalEnum
    {
        /// <summary>
        /// 电脑端
        /// </summary>
        [Description("电脑端")]
        Computer = 1,

        /// <summary>
        /// 手机端
        /// </summary>
        [Description("手机端")]
        Mobile = 2,

        /// <summary>
        /// API接口
        /// </summary>
        [Description("接口端")]
        Interface = 3,
    }


    /// <summary>
    /// 性别
    /// </summary>
    public enum SexEnum
    {
        /// <summary>
        /// No member is 0, and Unknown is 3, so default(SexEnum) is not Unknown and matches no
        /// member.
        /// </summary>
        [Description("男")]
        Body = 1,
        [Description("女")]
        Girl =2,

        [Description("未知")]
        Unknown=3,

        [Description("未知")]
        UnKnow = 3,
    }

    /// <summary>
    /// Each Description repeats its member name as text. Renaming a member without updating its
    /// Description makes the two differ.
    /// </summary>
    public enum SessionNameEnum
    {
        [Description("SessionAdminUser")]
        SessionAdminUser = 1,
        [Description("SessionLoginCode")]
        SessionLoginCode =2,
    }
    //后台登录账户状态
    public enum AdminStatusEnum
    {
        /// <summary>
        /// No member is 0, so default(AdminStatusEnum) is neither Normal nor Disable.
        /// </summary>
        [Description("正常")]
        Normal=1,
        [Description("禁用")]
        Disable=2
    }

    /// <summary>
    /// 信用等级
    /// </summary>
    public enum CreditEnum
    {
        /// <summary>
        /// A higher number is a higher grade, from HR at 1 up to AA at 7. Integer comparison
        /// therefore orders grades, for example A (6) &gt; B (5).
        /// </summary>
        [Description("HR")]
        HR = 1,
        [Description("E")]
        E = 2,
        [Description("D")]
        D = 3,
        [Description("C")]
        C = 4,
        [Description("B")]
        B = 5,
        [Description("A")]
        A = 6,
        [Description("AA")]
        AA = 7,
    }

 
    #endregion
}
