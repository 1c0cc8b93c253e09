using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.Model.Zc;
namespace MeltaRo.P2P.Data.IServices.Zc
{
    public  partial interface ITermLoansRecordRepository : IBaseRepository<TermLoansRecord, int>
    {
    }
}
