using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Admin
{
    /// <summary>
    /// 管理员仓储
    /// </summary>
    public partial interface IAccountRepository : IBaseRepository<Data.Model.Admins.Admin, int>
    {    }
}
