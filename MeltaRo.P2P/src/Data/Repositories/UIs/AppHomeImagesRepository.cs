using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.UIs;

namespace MeltaRo.P2P.Data.Repositories.UIs
{
    /// <summary>
    /// 手机端首页图片仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IAppHomeImagesRepository))]
    public class AppHomeImagesRepository : EFRepositoryBase<Data.Model.UIs.AppHomeImages, int>, IAppHomeImagesRepository
    {
    }
}
