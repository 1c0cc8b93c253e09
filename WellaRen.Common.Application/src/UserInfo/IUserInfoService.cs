/*
 * Declares reading user info by user id and updating it, with a bool result.
 */
using WellaRen.Common.Application.UserInfo.Dto;

namespace WellaRen.Common.Application.UserInfo
{
    public interface IUserInfoService : WellaRen.Common.Test.IDependency
    {
        OutputUserInfo GetUserInfo(int uId);
        bool UpdateUserInfo(InputUserInfo userInfo);
    }
}
