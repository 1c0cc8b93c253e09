using System;

namespace WellaRen.Common.Application.ZCProjects.Dto
{
    /// <summary>
    /// Output shape for Models.ZCProjects, copied to and from it by property name.
    /// ProjectSingleMoney differs from the model as the member site reads it.
    /// </summary>
    public class OutputZCProjects
    {
        public int id { get; set; }
        public int? UserId { get; set; }
        public string ProjectName { get; set; }
        public string WaterNum { get; set; }
        public int? ProjectCheckStatus { get; set; }
        public int? ProjectStatus { get; set; }
        public decimal? ProjectPreSetMoney { get; set; }
        public decimal? ProjectMoney { get; set; }
        public decimal? ProjectInvestor { get; set; }
        public decimal ProjectSingleMoney { get; set; }
        public int? ProjectAmount { get; set; }
        public int? BossNum { get; set; }
        public int? ProjectBoosters { get; set; }
        public DateTime? ProjectOnlineTime { get; set; }
        public int? ProjectNo { get; set; }
        public int? ProjectType { get; set; }
        public int? Category { get; set; }
        public string ProjectDes { get; set; }
        public string ProjectOneWord { get; set; }
        public string ProjectShowImage { get; set; }
        public string ProjectBackgroundImage { get; set; }
        public int? ProjectResidueAmount { get; set; }
        public int? ProjectRaiseDay { get; set; }
        public DateTime? ProjectFinancingEndTime { get; set; }
        public DateTime? PublishTime { get; set; }
        public int? BiddingDate { get; set; }
        public int? OpenShopPlanDays { get; set; }
        public string ControlComent { get; set; }
        public DateTime? AddTime { get; set; }
        /// <summary>
        /// 筹款进度（百分比，保留一位小数，由服务计算）
        /// </summary>
        public double ProjectProgressRate { get; set; }
        /// <summary>
        /// 众筹状态：即项目状态 ProjectStatus（EnumProjectStatus 的值）
        /// </summary>
        public int? ZhiChouState
        {
            get { return ProjectStatus; }
        }
    }
}
