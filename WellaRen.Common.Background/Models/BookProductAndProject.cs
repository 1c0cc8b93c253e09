using WellaRen.Common.Application.BookProductRecord.Dto;
using WellaRen.Common.Application.ProductOrders.Dto;
using WellaRen.Common.Application.ZCProjects.Dto;

namespace WellaRen.Common.Background.Models
{
    /// <summary>
    /// 会员购买的一件产品：购买记录、所属项目及订单
    /// </summary>
    public class BookProductAndProject
    {
        /// <summary>
        /// 购买记录
        /// </summary>
        public OutputBookProductRecord BookProjectRecord { get; set; }

        /// <summary>
        /// 产品所属项目
        /// </summary>
        public OutputZCProjects Projects { get; set; }

        /// <summary>
        /// 订单
        /// </summary>
        public OutputProductOrders ProductOrders { get; set; }
    }
}
