using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.UIs;

namespace MeltaRo.P2P.Data.Repositories.UIs
{
    /// <summary>
    /// 首页图片仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IHomeImagesRepository))]
    public class HomeImagesRepository : EFRepositoryBase<Data.Model.UIs.HomeImages, int>, IHomeImagesRepository
    {
    }
}
