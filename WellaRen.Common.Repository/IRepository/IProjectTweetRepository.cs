/*
 * Declares ProjectTweet access: paged lists keyed by uId and by sendUid, each reporting count
 * through an out parameter, plus an insert returning bool.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 项目分享(ProjectTweetRepository)
    /// </summary>
    public interface IProjectTweetRepository : IDependency
    {
        List<ProjectTweet> GetMyMessageList(int uId, int pageIndex, int pageSize, out int count);
        List<ProjectTweet> GetMySendMessageList(int sendUid, int pageIndex, int pageSize,out int count);
        bool InsertProjectTweet(ProjectTweet tweet);
    }
}
