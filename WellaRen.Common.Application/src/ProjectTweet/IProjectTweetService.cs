using WellaRen.Common.Application.ProjectTweet.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.ProjectTweet
{
    /// <summary>
    /// Service contract for messages between users.
    /// </summary>
    public interface IProjectTweetService : WellaRen.Common.Test.IDependency
    {
        /// <summary>
        /// 获取我的消息列表
        /// </summary>
        /// <param name="uId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        List<OutputProjectTweet> GetMyMessageList(int uId, int pageIndex, int pageSize, out int count);

        /// <summary>
        /// 获取发送的消息列表
        /// </summary>
        /// <param name="sendUid"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        List<OutputProjectTweet> GetMySendMessageList(int sendUid, int pageIndex, int pageSize, out int count);

        /// <summary>
        /// The parameter is named userpay but takes a message.
        /// </summary>
        bool InsertProjectTweet(InputProjectTweet userpay);

    }
}
