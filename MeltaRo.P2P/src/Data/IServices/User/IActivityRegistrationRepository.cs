using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.User
{
    /// <summary>
    /// 活动报名仓储
    /// </summary>
    public partial interface IActivityRegistrationRepository : IBaseRepository<Data.Model.User.ActivityRegistration, int>
    {    }
}
