using WellaRen.Common.Application.ActivityRegistration.Dto;
using WellaRen.Common.Test;

namespace WellaRen.Common.Application.ActivityRegistration
{
    /// <summary>
    /// 活动报名接口
    /// </summary>
    public interface IActivityRegistrationService : IDependency
    {
        /// <summary>
        /// 插入活动报名
        /// </summary>
        /// <param name="input">活动报名Dto对象</param>
        /// <returns>判断是否插入成功</returns>
        bool InsertActivityRegUser(InputActivityRegistration input);

        /// <summary>
        /// 获取已报名用户报名记录
        /// </summary>
        /// <param name="activityId">活动ID</param>
        /// <param name="uid">已报名用户ID</param>
        /// <returns>活动报名表对象</returns>
        OutputActivityRegistration GetUserRegRecord(int activityId, int uid);

        /// <summary>
        /// 判断参加活动联系人用户名是否重复
        /// </summary>
        /// <param name="activityId">活动Id</param>
        /// <param name="userName">活动联系人姓名</param>
        bool IsUserReg(int activityId, string userName);
    }
}
