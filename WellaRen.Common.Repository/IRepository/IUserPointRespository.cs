/*
 * Declares UserPoint access: a list by user id, an insert returning bool, and an int result from
 * GetUserSign for an id.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 用户积分Respository(UserPointRespository)
    /// </summary>
    public interface IUserPointRespository : IDependency
    {
        List<UserPoint> GetUserPoint(int uId);
        bool InsertUserPoint(UserPoint up);
        int GetUserSign(int id);
    }
}
