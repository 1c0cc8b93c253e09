using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 项目评星仓储
    /// </summary>
    public partial interface IProjectStarRepository : IBaseRepository<Data.Model.Zc.ProjectStar, int>
    {    }
}
