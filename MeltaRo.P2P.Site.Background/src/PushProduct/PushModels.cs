using System;

namespace PushProduct
{
    /// <summary>
    /// 推送到合作平台的项目
    /// </summary>
    public class PushModel
    {
        /// <summary>
        /// Names are lowercase because Json.NET writes property names unchanged as the JSON field
        /// names.
        /// </summary>
        public string pid { get; set; }
        public string name { get; set; }
        /// <summary>
        /// 发布人
        /// </summary>
        public string author { get; set; }
        /// <summary>
        /// 所属行业
        /// </summary>
        public int? type { get; set; }
        public string summary { get; set; }
        public string img { get; set; }
        /// <summary>
        /// 目标金额
        /// </summary>
        public decimal amount { get; set; }
        /// <summary>
        /// 已募集金额
        /// </summary>
        public decimal amounted { get; set; }
        /// <summary>
        /// 每份金额
        /// </summary>
        public decimal singleMoney { get; set; }
        public int? raiseDays { get; set; }
        public DateTime? startTime { get; set; }
        /// <summary>
        /// Copied from ProjectStatus as it stands, with no mapping.
        /// </summary>
        public int status { get; set; }
        /// <summary>
        /// 详情页地址
        /// </summary>
        public string url { get; set; }
    }

    /// <summary>
    /// 合作平台的推送应答：code 为 0 表示已接收
    /// </summary>
    public class PushResult
    {
        /// <summary>
        /// PushData sets -1 itself when the request fails, so -1 stays distinct from 0, which means
        /// accepted.
        /// </summary>
        public int code { get; set; }
        public string reason { get; set; }
    }

    /// <summary>
    /// 推送到财探的项目
    /// </summary>
    public class CsaiModel
    {
        /// <summary>
        /// This holds the same project data as PushModel, under the field names this platform uses.
        /// </summary>
        public string projectId { get; set; }
        public string title { get; set; }
        public string author { get; set; }
        public string description { get; set; }
        public string image { get; set; }
        public decimal targetAmount { get; set; }
        public decimal raisedAmount { get; set; }
        public DateTime? onlineTime { get; set; }
        public int? raiseDays { get; set; }
        public int status { get; set; }
        public string link { get; set; }
    }

    /// <summary>
    /// 财探的推送应答：code 为 0 表示已接收
    /// </summary>
    public class PushCsaiResult
    {
        /// <summary>
        /// PushCsaiData sets -1 itself when the request fails.
        /// </summary>
        public int code { get; set; }
        public string msg { get; set; }
    }
}
