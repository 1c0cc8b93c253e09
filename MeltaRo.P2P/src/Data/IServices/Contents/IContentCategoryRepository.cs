using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Contents
{
    /// <summary>
    /// 文章分类仓储
    /// </summary>
    public partial interface IContentCategoryRepository : IBaseRepository<Data.Model.Contents.ContentCategory, int>
    {    }
}
