using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.User
{
    /// <summary>
    /// 中奖记录仓储
    /// </summary>
    public partial interface ILuckyRecordRepository : IBaseRepository<Data.Model.User.LuckyRecord, int>
    {    }
}
