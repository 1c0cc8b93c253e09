using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.UIs
{
    /// <summary>
    /// 首页图片仓储
    /// </summary>
    public partial interface IHomeImagesRepository : IBaseRepository<Data.Model.UIs.HomeImages, int>
    {    }
}
