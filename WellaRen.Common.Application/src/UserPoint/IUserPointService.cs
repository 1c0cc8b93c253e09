/*
 * Declares reads of a user's point records by user id, an insert, and GetUserSign, which maps an
 * id to an int.
 */
using WellaRen.Common.Application.UserPoint.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.UserPoint
{
   public interface IUserPointService : WellaRen.Common.Test.IDependency
    {
        List<OutputUserPoint> GetUserPoint(int uId);
        bool InsertUserPoint(InputUserPoint up);

        int GetUserSign(int id);
    }
}
