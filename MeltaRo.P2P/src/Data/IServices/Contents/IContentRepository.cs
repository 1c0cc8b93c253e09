using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Contents
{
    /// <summary>
    /// 文章仓储
    /// </summary>
    public partial interface IContentRepository : IBaseRepository<Data.Model.Contents.Content, System.Guid>
    {    }
}
