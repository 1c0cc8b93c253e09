/*
 * Moves in-site messages between callers and IProjectTweetRepository. InsertProjectTweet maps
 * InputProjectTweet to Models.ProjectTweet, and the received and sent message lists map repository
 * rows to OutputProjectTweet. Each method registers its map right before using it.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.ProjectTweet.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.ProjectTweet
{
    /// <summary>
    /// 站内消息：消息在 DTO 与 Models.ProjectTweet 之间映射，分页与总数原样传出。
    /// </summary>
    public class ProjectTweetService : IProjectTweetService
    {
        private IProjectTweetRepository _tweet;

        public ProjectTweetService(IProjectTweetRepository tweet)
        {
            this._tweet = tweet;
        }

        public List<OutputProjectTweet> GetMyMessageList(int uId, int pageIndex, int pageSize, out int count)
        {
            Mapper.CreateMap<Models.ProjectTweet, OutputProjectTweet>();
            // count is set by the repository call, so it need not equal the number of items
            // returned for this page.
            return _tweet.GetMyMessageList(uId, pageIndex, pageSize, out count).Select(Mapper.Map<Models.ProjectTweet, OutputProjectTweet>).ToList();
        }

        public List<OutputProjectTweet> GetMySendMessageList(int sendUid, int pageIndex, int pageSize, out int count)
        {
            Mapper.CreateMap<Models.ProjectTweet, OutputProjectTweet>();
            // This works like the list above but takes the sender id, and the repository picks the
            // rows.
            return _tweet.GetMySendMessageList(sendUid, pageIndex, pageSize, out count).Select(Mapper.Map<Models.ProjectTweet, OutputProjectTweet>).ToList();
        }

        public bool InsertProjectTweet(InputProjectTweet userpay)
        {
            Mapper.CreateMap<InputProjectTweet, Models.ProjectTweet>();
            return _tweet.InsertProjectTweet(Mapper.Map<InputProjectTweet, Models.ProjectTweet>(userpay));
        }
    }
}
