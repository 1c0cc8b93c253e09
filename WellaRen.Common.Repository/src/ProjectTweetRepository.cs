/*
 * Manages project shares between users: a paged list by recipient, a paged list by sender, and
 * inserting a share. Both list methods run the same filter twice, once for the total count and
 * once for the page.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WellaRen.Common.Repository
{
    /// <summary>
    /// 项目分享
    /// </summary>
    public class ProjectTweetRepository : Repository<ProjectTweet>, IProjectTweetRepository, IDependency
    {
        /// <summary>
        /// 分页读取分享信息
        /// </summary>
        public List<ProjectTweet> GetMyMessageList(int uId, int pageIndex, int pageSize, out int count)
        {
            count = GetQuery().Where(n => n.ToUserId == uId).Count();
            // pageIndex is 1-based: pageIndex 3 with pageSize 10 skips 20 rows and takes the next
            // 10, newest SendTime first.
            return GetQuery().Where(n => n.ToUserId == uId).OrderByDescending(m=>m.SendTime).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }
        /// <summary>
        /// 分页发送分享信息
        /// </summary>
        public List<ProjectTweet> GetMySendMessageList(int sendUid, int pageIndex, int pageSize,out int count)
        {
            // Mirrors GetMyMessageList but filters on FromUserId, so count is the sender's total
            // number of shares.
            count = GetQuery().Where(n => n.FromUserId == sendUid).Count();
            return GetQuery().Where(n => n.FromUserId == sendUid).OrderByDescending(m => m.SendTime).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }

        public bool InsertProjectTweet(ProjectTweet tweet)
        {
            return AddEntity(tweet);
        }
    }
}
