using System;

namespace WellaRen.Common.Application.OpenShopPlan.Dto
{
    /// <summary>
    /// Output shape for Models.OpenShopPlan, copied to and from it by property name.
    /// </summary>
    public class OutputOpenShopPlan
    {
        public int Id { get; set; }
        public int? UserId { get; set; }
        public int? ProjectId { get; set; }
        public int? OpenShopCount { get; set; }
        public int? BeginReadyCycle { get; set; }
        public string ShopAdress { get; set; }
        public DateTime? ShopToBusinessTime { get; set; }
        public DateTime? ToDividendTime { get; set; }
        public decimal? FirstYearToGain { get; set; }
        public string OtherPlan { get; set; }
        public DateTime? AddTime { get; set; }
    }
}
