using WellaRen.Common.Models.Entities;
using System;
namespace WellaRen.Common.Application.UserWithdraw.Dto
{
    /// <summary>
    /// Input shape for a withdrawal request. DealTime and AddDate are non-nullable DateTime values,
    /// so an unprocessed request carries DateTime.MinValue rather than null unless it is set.
    /// SuccessMoney, DealAdmin, AdminName, AddIp and IsDeleted exist here but not on the output
    /// shape. The values of CheckStatus are not defined in this type.
    /// </summary>
    public class InputUserWithdraw
    {
        //
        // 摘要:
        //     表ID
        public int Id { get; set; }
        //
        // 摘要:
        //     用户ID
        public int UserId { get; set; }
        //
        // 摘要:
        //     用户名
        public string UserName { get; set; }
        //
        // 摘要:
        //     提现金额
        public decimal Money { get; set; }
        //
        // 摘要:
        //     手续费
        public decimal Fee { get; set; }
        //
        // 摘要:
        //     成功后手续费
        public decimal SuccessFee { get; set; }
        //
        // 摘要:
        //     成功后金额
        public decimal SuccessMoney { get; set; }
        //
        // 摘要:
        //     处理时间
        public DateTime DealTime { get; set; }
        //
        // 摘要:
        //     处理说明
        public string DealInfo { get; set; }
        //
        // 摘要:
        //     提现申请时间
        public DateTime AddDate { get; set; }
        //
        // 摘要:
        //     是否有效
        public bool IsEnbale { get; set; }
        //
        // 摘要:
        //     处理管理员ID
        public int DealAdmin { get; set; }
        //
        // 摘要:
        //     管理员
        public string AdminName { get; set; }
        //
        // 摘要:
        //     添加的ip地址
        public string AddIp { get; set; }
        //
        // 摘要:
        //     提现状态
        public int CheckStatus { get; set; }
        //
        // 摘要:
        //     是否被删除
        public bool IsDeleted { get; set; }
        //
        // 摘要:
        //     银行账户
        public string BankCardNum { get; set; }
        //
        // 摘要:
        //     流水号
        public string WaterNum { get; set; }
        //
        // 摘要:
        //     提现银行代码
        public string BankCode { get; set; }
    }
}
