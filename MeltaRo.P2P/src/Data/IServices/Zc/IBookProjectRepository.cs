using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 预约项目仓储
    /// </summary>
    public partial interface IBookProjectRepository : IBaseRepository<Data.Model.Zc.BookProject, int>
    {    }
}
