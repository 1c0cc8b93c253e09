using System.Runtime.Serialization;

namespace MeltaRo.P2P.Data.Model.Zc
{
    /// <summary>
    /// 领跑者销售额实体：所属项目
    /// </summary>
    public partial class Sales
    {
        /// <summary>
        /// 项目ID
        /// </summary>
        [DataMember]
        public int ProjectId { get; set; }
    }
}
