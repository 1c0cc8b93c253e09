using MeltaRo.P2P.Component;

namespace MeltaRo.P2P.Data.IServices.User
{
    /// <summary>
    /// 项目私信仓储
    /// </summary>
    public partial interface IProjectTweetRepository : IBaseRepository<Data.Model.User.ProjectTweet, int>
    {    }
}
