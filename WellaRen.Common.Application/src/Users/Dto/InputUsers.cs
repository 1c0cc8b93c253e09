using WellaRen.Common.Models.Entities;
namespace WellaRen.Common.Application.Users.Dto
{
    /// <summary>
    /// Input shape for a user account. The three passwords travel as plain strings, in whatever
    /// form the caller supplies. Only CompanyOrSingle and RegPlatform are nullable. Any other value
    /// field left unset arrives as 0 or false, so an omitted Status reads as normal and an omitted
    /// Sex reads as female under the codes above. RegTime is a string while AddDate is a DateTime,
    /// although both are described as registration time. Callers filling in only one should not
    /// expect the other to follow. Balances are decimal.
    /// </summary>
    public class InputUsers
    {
        //
        // 摘要:
        //     编号
        public int Id { get; set; }
        //
        // 摘要:
        //     是否实践派同号
        public bool IsPay { get; set; }
        //
        // 摘要:
        //     账号
        public string Name { get; set; }
        //
        // 摘要:
        //     微信昵称
        public string NickName { get; set; }
        //
        // 摘要:
        //     注册时间
        public string RegTime { get; set; }
        //
        // 摘要:
        //     用户积分
        public int UserPoint { get; set; }
        //
        // 摘要:
        //     客户真实姓名
        public string RealName { get; set; }
        //
        // 摘要:
        //     是否个人还是单位
        public int? CompanyOrSingle { get; set; }
        //
        // 摘要:
        //     邀请码
        public string InvitationCode { get; set; }
        //
        // 摘要:
        //     注册途径 0手机端 1 PC端
        public int? RegPlatform { get; set; }
        //
        // 摘要:
        //     联系人电话
        public string Mobile { get; set; }
        //
        // 摘要:
        //     领取人地址
        public string GainAdress { get; set; }
        //
        // 摘要:
        //     领取人电话
        public string GainTel { get; set; }
        //
        // 摘要:
        //     领取人邮编
        public string GainCode { get; set; }
        //
        // 摘要:
        //     分享者个人介绍
        public string PeopleIntroduce { get; set; }
        //
        // 摘要:
        //     用户性别 0女 1男
        public int Sex { get; set; }
        //
        // 摘要:
        //     用户邮箱
        public string Email { get; set; }
        //
        // 摘要:
        //     用户头像
        public string Photo { get; set; }
        //
        // 摘要:
        //     判断邮箱是否过期
        public bool IsEmail { get; set; }
        //
        // 摘要:
        //     是否实名认证
        public bool IsRealName { get; set; }
        //
        // 摘要:
        //     身份证或者营业执照号
        public string IDNum { get; set; }
        //
        // 摘要:
        //     公司名称
        public string CompanyName { get; set; }
        //
        // 摘要:
        //     个人身份证正面图
        public string IDImg { get; set; }
        //
        // 摘要:
        //     个人身份证反面图
        public string IDImgReverse { get; set; }
        //
        // 摘要:
        //     用户地址
        public string Address { get; set; }
        //
        // 摘要:
        //     账户余额
        public decimal AvailableMoney { get; set; }
        //
        // 摘要:
        //     冻结余额
        public decimal FrozenMoney { get; set; }
        //
        // 摘要:
        //     用户等级
        public int UserLeavl { get; set; }
        //
        // 摘要:
        //     登录密码
        public string Password { get; set; }
        //
        // 摘要:
        //     提现密码
        public string TakeMoneyPassword { get; set; }
        //
        // 摘要:
        //     支付密码
        public string PayPassword { get; set; }
        //
        // 摘要:
        //     状态0正常 1锁定
        public int Status { get; set; }
        //
        // 摘要:
        //     注册IP
        public string RegIp { get; set; }
        //
        // 摘要:
        //     注册时间
        public System.DateTime AddDate { get; set; }
    }
}
