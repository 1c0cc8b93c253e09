using System;

namespace WellaRen.Common.Models
{
    /// <summary>
    /// 众筹项目. The admin site maps the same table, so this class carries its columns too
    /// (ProjectNo to AddTime below the member site's ones).
    /// </summary>
    public partial class ZCProjects
    {
        /// <summary>
        /// Lower case as in the project DTOs, which are mapped from this class by name.
        /// </summary>
        public int id { get; set; }
        public Nullable<int> UserId { get; set; }
        public string ProjectName { get; set; }
        public string WaterNum { get; set; }
        /// <summary>
        /// -1 is a project not yet submitted for checking.
        /// </summary>
        public Nullable<int> ProjectCheckStatus { get; set; }
        public Nullable<int> ProjectStatus { get; set; }
        /// <summary>
        /// 目标金额; the progress rate divides raised money by it.
        /// </summary>
        public Nullable<decimal> ProjectPreSetMoney { get; set; }
        /// <summary>
        /// 已筹金额, raised by member orders.
        /// </summary>
        public Nullable<decimal> ProjectMoney { get; set; }
        public Nullable<decimal> ProjectInvestor { get; set; }
        public Nullable<decimal> ProjectSingleMoney { get; set; }
        public Nullable<int> ProjectAmount { get; set; }
        public Nullable<int> BossNum { get; set; }
        public Nullable<int> ProjectBoosters { get; set; }
        public Nullable<System.DateTime> ProjectOnlineTime { get; set; }
        public Nullable<int> ProjectNo { get; set; }
        public Nullable<int> ProjectType { get; set; }
        public Nullable<int> Category { get; set; }
        public string ProjectDes { get; set; }
        public string ProjectOneWord { get; set; }
        public string ProjectShowImage { get; set; }
        public string ProjectBackgroundImage { get; set; }
        public Nullable<int> ProjectResidueAmount { get; set; }
        public Nullable<int> ProjectRaiseDay { get; set; }
        public Nullable<System.DateTime> ProjectFinancingEndTime { get; set; }
        public Nullable<System.DateTime> PublishTime { get; set; }
        public Nullable<int> BiddingDate { get; set; }
        public Nullable<int> OpenShopPlanDays { get; set; }
        public string ControlComent { get; set; }
        public Nullable<System.DateTime> AddTime { get; set; }
    }
}
