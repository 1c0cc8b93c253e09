using System;
namespace WellaRen.Common.Application.UserWithdraw.Dto
{
    /// <summary>
    /// Output shape for a withdrawal. It leaves out SuccessMoney, DealAdmin, AdminName, AddIp and
    /// IsDeleted from the input shape, so those values never reach callers through it. Adding a
    /// property here exposes that field to whoever receives this shape.
    /// </summary>
    public class OutputUserWithdraw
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
        //     提现状态
        public int CheckStatus { get; set; }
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
