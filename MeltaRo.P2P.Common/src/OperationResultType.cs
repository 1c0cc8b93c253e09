using System.ComponentModel;

namespace MeltaRo.P2P.Common
{
    /// <summary>
    /// 业务操作结果类型；ToDescription() 读出每个成员的说明文字
    /// </summary>
    public enum OperationResultType
    {
        [Description("操作成功")]
        Success = 0,

        [Description("操作引发错误")]
        Error = 1,

        [Description("查询结果为空")]
        QueryNull = 2,

        [Description("参数错误")]
        ParameterError = 3,

        [Description("操作没有引发任何变化")]
        NoChanged = 4,

        [Description("写入数据失败")]
        WriteError = 5,

        /// <summary>
        /// The same result as Success under the name some core services use, so callers that test for
        /// Success accept it.
        /// </summary>
        [Description("成功")]
        OK = Success,

        [Description("执行失败")]
        ExecutedFailed = 7,

        [Description("对象为空")]
        IsNull = 8,

        [Description("操作错误")]
        OperationError = 9,

        [Description("数据验证失败")]
        ValidationError = 10,

        /// <summary>
        /// The same result as NoChanged under the name some core services use, so callers that test for
        /// NoChanged accept it.
        /// </summary>
        [Description("数据没有变化")]
        NoChanger = NoChanged,

        [Description("参数错误")]
        ParamError = 12,

        [Description("没有匹配的数据")]
        NoMatchingData = 13,

        [Description("更新失败")]
        UpdateFail = 14,

        [Description("未找到对象")]
        NoObjectFind = 15,

        [Description("项目动态修改失败")]
        ProjectTweetChangeFail = 16,

        [Description("数据重复")]
        Duplicate = 17,

        [Description("没有结果")]
        NoResult = 18,

        [Description("空引用")]
        NullReference = 19,

        [Description("银行卡更新失败")]
        UserBankUpdateFail = 20,

        [Description("密码错误")]
        ErrorPwd = 21,

        [Description("非法操作")]
        IllegalOperation = 22,

        [Description("数据格式错误")]
        JsonError = 23,

        [Description("登录失败")]
        LoginError = 24,

        [Description("数据集不为空")]
        NotEmptyDataSet = 25,

        [Description("更新失败")]
        UpdateFailed = 26,

        [Description("密码不正确")]
        WrongPassword = 27,
    }
}
