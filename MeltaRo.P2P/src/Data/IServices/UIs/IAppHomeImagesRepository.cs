using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.UIs
{
    /// <summary>
    /// 手机端首页图片仓储
    /// </summary>
    public partial interface IAppHomeImagesRepository : IBaseRepository<Data.Model.UIs.AppHomeImages, int>
    {    }
}
