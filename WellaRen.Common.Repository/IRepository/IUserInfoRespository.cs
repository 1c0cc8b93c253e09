/*
 * Declares UserInfo access by int uId: read the record, update it, and fetch its Guid id.
 */
using System;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by UserInfoRespository.
    /// </summary>
    public interface IUserInfoRespository : IDependency
    {
        UserInfo GetUserInfo(int uId);
        bool UpdateUserInfo(UserInfo userInfo);
        Guid GetUserInfoId(int uId);
    }
}
