using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 众筹项目（与会员站共用 ZCProjects 表）
    /// </summary>
    [Table("ZCProjects")]
    public class ZCProjects
    {
        [Column("id")]
        public int Id { get; set; }

        public int? UserId { get; set; }

        public string ProjectName { get; set; }

        public string WaterNum { get; set; }

        public int? ProjectCheckStatus { get; set; }

        public int ProjectStatus { get; set; }

        public decimal? ProjectPreSetMoney { get; set; }

        public decimal? ProjectMoney { get; set; }

        public decimal? ProjectInvestor { get; set; }

        public decimal? ProjectSingleMoney { get; set; }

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
    }
}
