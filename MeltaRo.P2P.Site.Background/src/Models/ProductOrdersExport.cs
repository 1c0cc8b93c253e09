using System;

namespace MeltaRo.P2P.Site.Models
{
    /// <summary>
    /// 产品订单导出（Excel）的一行
    /// </summary>
    public class ProductOrdersExport
    {
        public int Id { get; set; }
        public string OrderNo { get; set; }
        /// <summary>
        /// The amount is a decimal so money stays exact in the exported rows.
        /// </summary>
        public decimal SupportMoney { get; set; }
        /// <summary>
        /// 投资人名称
        /// </summary>
        public string UserName { get; set; }
        public string UserPhone { get; set; }
        public string ReceiveName { get; set; }
        public string ReceiveAddress { get; set; }
        public string ReceiveTel { get; set; }
        /// <summary>
        /// 发票抬头
        /// </summary>
        public string Invoice { get; set; }
        public string OrderMark { get; set; }
        /// <summary>
        /// This is nullable so an order with no recorded time can still be a row.
        /// </summary>
        public DateTime? OrderTime { get; set; }
        public string ExpressMailName { get; set; }
        public string ExpressMailNo { get; set; }
    }
}
