using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Contents;

namespace MeltaRo.P2P.Data.Repositories.Contents
{
    /// <summary>
    /// 文章分类仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IContentCategoryRepository))]
    public class ContentCategoryRepository : EFRepositoryBase<Data.Model.Contents.ContentCategory, int>, IContentCategoryRepository
    {
    }
}
