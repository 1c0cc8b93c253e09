using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.Zc;

namespace MeltaRo.P2P.Data.Repositories.Zc
{
    /// <summary>
    /// 项目评论仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IProjectCommentRepository))]
    public class ProjectCommentRepository : EFRepositoryBase<Data.Model.Zc.ProjectComment, int>, IProjectCommentRepository
    {
    }
}
