/*
 * Stores and looks up activity sign-up records through the generic Repository base: one method
 * adds a record, one fetches a single record by activity and Id, and one checks by user name
 * whether any sign-up exists.
 */
namespace WellaRen.Common.Repository
{
    using WellaRen.Common.IRepository;
    using WellaRen.Common.RepositoryBase;
    using WellaRen.Common.Test;
    using System.Linq;

    public class ActivityRegistrationRespository : Repository<WellaRen.Common.Models.ActivityRegistration>, IActivityRegistrationRespository, IDependency
    {
        /// <summary>
        /// 插入活动报名用户信息
        /// </summary>
        /// <param name="ar"></param>
        /// <returns></returns>
        public bool InsertActivityRegUser(Models.ActivityRegistration ar)
        {
            return this.AddEntity(ar);
        }

        public Models.ActivityRegistration GetUserRegRecord(int activityId, int uid)
        {
            // uid is matched against the record's own Id together with the activity.
            // SingleOrDefault gives null when nothing matches and throws if more than one row
            // matches.
            return this.GetQuery().Where(m => m.Id == uid && m.ActivityId == activityId).SingleOrDefault();
        }

        /// <summary>
        /// 判断用户是否已经报名活动
        ///  </summary>
        /// <param name="activityId"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public bool IsUserReg(int activityId, string userName)
        {
            // All matching rows are counted, so duplicate sign-ups still yield true. Any count
            // above zero means registered.
            int webResult = this.GetQuery().Where(m => m.UserName == userName && m.ActivityId == activityId).Count();
            if (webResult > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
