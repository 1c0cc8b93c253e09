using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 预约项目仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IBookProjectRepository))]
    public class BookProjectRepository : EFRepositoryBase<Data.Model.Zc.BookProject, int>, IBookProjectRepository
    {
    }
}
