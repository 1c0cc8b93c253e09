using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.User;

namespace MeltaRo.P2P.Data.Repositories.User
{
    /// <summary>
    /// 中奖记录仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(ILuckyRecordRepository))]
    public class LuckyRecordRepository : EFRepositoryBase<Data.Model.User.LuckyRecord, int>, ILuckyRecordRepository
    {
    }
}
