using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 支持回报仓储
    /// </summary>
    public partial interface ISupportRewardRepository : IBaseRepository<Data.Model.Zc.SupportReward, int>
    {
        /// <summary>
        /// 插入实体并提交，返回带有生成主键的实体；失败时为 null
        /// </summary>
        Data.Model.Zc.SupportReward InsertOutId(Data.Model.Zc.SupportReward entity);
    }
}
