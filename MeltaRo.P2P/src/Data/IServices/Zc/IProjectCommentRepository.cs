using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.Zc
{
    /// <summary>
    /// 项目评论仓储
    /// </summary>
    public partial interface IProjectCommentRepository : IBaseRepository<Data.Model.Zc.ProjectComment, int>
    {    }
}
