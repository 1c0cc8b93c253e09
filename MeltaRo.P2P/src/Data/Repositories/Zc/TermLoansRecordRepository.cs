using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 领跑者名单仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(ITermLoansRecordRepository))]
    public class TermLoansRecordRepository : EFRepositoryBase<Data.Model.Zc.TermLoansRecord, int>, ITermLoansRecordRepository
    {
    }
}
