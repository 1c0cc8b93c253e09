using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data.IServices.User;

namespace MeltaRo.P2P.Data.Repositories.User
{
    /// <summary>
    /// 项目私信仓储的 Entity Framework 实现
    /// </summary>
    [Export(typeof(IProjectTweetRepository))]
    public class ProjectTweetRepository : EFRepositoryBase<Data.Model.User.ProjectTweet, int>, IProjectTweetRepository
    {
    }
}
