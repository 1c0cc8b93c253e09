/*
 * Defines three back-office form models for members. UsersModel holds a member's profile, balances
 * and status and inherits RequestBase. UserLevelModel holds a membership level, and
 * UserWithdrawModel holds a withdrawal record that an administrator enters.
 */
using MeltaRo.P2P.Common.MyEnum;
using MeltaRo.P2P.Site.Models.Web.Request;

namespace MeltaRo.P2P.Site.Models.Background
{
    /// <summary>
    /// 后台添加/编辑会员的模型；Password 为明文，空串表示不设密码
    /// </summary>
    public class UsersModel : RequestBase
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public string RealName { get; set; }
        public string Tel { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public int Age { get; set; }
        /// <summary>
        /// TotalMoney, FrozenMoney and AvailableMoney are separate decimals, and this type does not
        /// keep them consistent with one another.
        /// </summary>
        public decimal TotalMoney { get; set; }
        public decimal FrozenMoney { get; set; }
        public decimal AvailableMoney { get; set; }
        public decimal Quota { get; set; }
        public int Credit { get; set; }
        public int UserLeavl { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsMobile { get; set; }
        public bool IsEmail { get; set; }
        /// <summary>
        /// Status and StatusNum both carry a status, one as an enum and one as an int, and nothing
        /// here keeps them equal.
        /// </summary>
        public UserStatusEnum Status { get; set; }
        public int StatusNum { get; set; }
        public int UpExtendUserId { get; set; }

        /// <summary>
        /// 会员类型（保存为 UType）
        /// </summary>
        public int Type { get; set; }
        public string Ip { get; set; }
    }

    /// <summary>
    /// 会员等级的添加/编辑模型
    /// </summary>
    public class UserLevelModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        public bool IsEnbale { get; set; }
        public int Credit { get; set; }
        public bool IsAuthentications { get; set; }
        public bool IsQuota { get; set; }
        /// <summary>
        /// Quota and ServiceFee are floats, while the member and withdrawal amounts use decimal.
        /// </summary>
        public float Quota { get; set; }
        public float ServiceFee { get; set; }
        public int Sort { get; set; }
    }

    /// <summary>
    /// 后台添加提现记录的模型
    /// </summary>
    public class UserWithdrawModel
    {
        public int UserId { get; set; }
        /// <summary>
        /// Money, Fee, SuccessFee and SuccessMoney are independent decimals, and this type does no
        /// arithmetic between them.
        /// </summary>
        public decimal Money { get; set; }
        public decimal Fee { get; set; }
        public decimal SuccessFee { get; set; }
        public decimal SuccessMoney { get; set; }
        public string DealInfo { get; set; }
        public bool IsEnbale { get; set; }
    }
}
