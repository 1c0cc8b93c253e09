using System.ComponentModel;

namespace MeltaRo.P2P.Common.WithdrawHelp
{
    #region 币种
    /// <summary>
    /// 币种
    /// </summary>
    public enum Currency
    {
        /// <summary>
        /// 未设置
        /// </summary>
        Default = 0,

        /// <summary>
        /// 人民币
        /// </summary>
        CNY = 1,

        /// <summary>
        /// 港币
        /// </summary>
        HKD = 2,

        /// <summary>
        /// 美元
        /// </summary>
        USD = 3
    }
    #endregion

    #region 账户类型
    /// <summary>
    /// 账户类型
    /// </summary>
    public enum AccountType
    {
        /// <summary>
        /// Default has no Description. Card and BankBook carry the codes "00" and "01", which
        /// differ from their enum values 1 and 2.
        /// </summary>
        Default = 0,

        /// <summary>
        /// 银行卡
        /// </summary>
        [Description("00")]
        Card = 1,

        /// <summary>
        /// 存折
        /// </summary>

        [Description("01")]
        BankBook = 2,
    }
    #endregion

    #region 账户属性
    /// <summary>
    /// 账户属性
    /// </summary>
    public enum AccountProp
    {
        /// <summary>
        /// Default carries the same code "0" as Personal. Enterprise is the only member with code
        /// "1".
        /// </summary>
        [Description("0")]
        Default = 0,

        /// <summary>
        /// 私有账户
        /// </summary>
        [Description("0")]
        Personal = 1,

        /// <summary>
        /// 公有账户
        /// </summary>
        [Description("1")]
        Enterprise = 2
    }
    #endregion

    #region 证件类型
    /// <summary>
    /// 证件类型
    /// </summary>
    public enum IDType
    {
        /// <summary>
        /// For most members the Description code is the enum value minus one, for example IDCard 1
        /// gives "0" and PolicePass 10 gives "9". Other uses "X", and Default has no code.
        /// </summary>
        Default = 0,

        /// <summary>
        /// 身份证
        /// </summary>
        [Description("0")]
        IDCard = 1,

        /// <summary>
        /// 户口簿
        /// </summary>
        [Description("1")]
        ResidenceCertificate = 2,

        /// <summary>
        /// 护照
        /// </summary>
        [Description("2")]
        Passport = 3,

        /// <summary>
        /// 军官证
        /// </summary>
        [Description("3")]
        OfficerPass = 4,

        /// <summary>
        /// 士兵证
        /// </summary>
        [Description("4")]
        SoldiersCard = 5,

        /// <summary>
        /// 港澳通行证
        /// </summary>
        [Description("5")]
        HMVisitorPass = 6,

        /// <summary>
        /// 台湾通行证
        /// </summary>
        [Description("6")]
        TVisitorPass = 7,

        /// <summary>
        /// 临时身份证
        /// </summary>
        [Description("7")]
        TempIDCard = 8,

        /// <summary>
        /// 外国人居留证
        /// </summary>
        [Description("8")]
        ForeignerPass = 9,

        /// <summary>
        /// 警官证
        /// </summary>
        [Description("9")]
        PolicePass = 10,

        /// <summary>
        /// 其他
        /// </summary>
        [Description("X")]
        Other = 11
    }
    #endregion

    #region 通信错误
    /// <summary>
    /// 通信错误
    /// </summary>
    public enum AipgError
    {
        /// <summary>
        /// 0 means success, so a default-initialised AipgError reads as NoError.
        /// </summary>
        NoError = 0,				//没有错误
        SignError = 1,				//签名错误
        ConnectError = 2,			//联接错误
        ResponseError = 3,			//返回包错误
        VerifyError = 4,			//校验返回包签名失败
        ParseError = 5,				//解释XML失败
    };
    #endregion

    #region 响应回调函数
    /// <summary>
    /// 响应回调函数
    /// </summary>
    /// <param name="resp">响应XML数据</param>
    public delegate void SendCallback(Response resp);
    #endregion
}
