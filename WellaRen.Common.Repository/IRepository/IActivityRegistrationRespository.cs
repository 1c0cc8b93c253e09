/*
 * Declares the data contract for activity registrations. It inserts a registration and looks one
 * up by activity, using either a numeric user id or a user name.
 */
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by ActivityRegistrationRespository.
    /// </summary>
    public interface IActivityRegistrationRespository : IDependency
    {
        bool InsertActivityRegUser(Models.ActivityRegistration ar);
        Models.ActivityRegistration GetUserRegRecord(int activityId, int uid);
        bool IsUserReg(int activityId, string userName);
    }
}
