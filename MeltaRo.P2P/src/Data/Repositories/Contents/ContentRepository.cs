using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Contents;

namespace MeltaRo.P2P.Data.Repositories.Contents
{
    /// <summary>
    /// 文章仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IContentRepository))]
    public class ContentRepository : EFRepositoryBase<Data.Model.Contents.Content, System.Guid>, IContentRepository
    {
    }
}
