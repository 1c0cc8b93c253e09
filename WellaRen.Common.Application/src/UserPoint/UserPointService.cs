/*
 * Reads and adds sign-in point records through the injected repository. InputUserPoint derives
 * from OutputUserPoint and adds nothing, yet each direction still registers its own CreateMap pair
 * before Map.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.UserPoint.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.UserPoint
{
    /// <summary>
    /// 用户签到积分记录。
    /// </summary>
    public class UserPointService : IUserPointService
    {
        private IUserPointRespository _userPoint;

        public UserPointService(IUserPointRespository userPoint)
        {
            this._userPoint = userPoint;
        }

        public List<OutputUserPoint> GetUserPoint(int uId)
        {
            Mapper.CreateMap<Models.UserPoint, OutputUserPoint>();
            // Each record is mapped on its own and the list is built here, so an empty repository
            // result gives an empty list.
            return _userPoint.GetUserPoint(uId).Select(Mapper.Map<Models.UserPoint, OutputUserPoint>).ToList();
        }

        public bool InsertUserPoint(InputUserPoint up)
        {
            Mapper.CreateMap<InputUserPoint, Models.UserPoint>();
            return _userPoint.InsertUserPoint(Mapper.Map<InputUserPoint, Models.UserPoint>(up));
        }

        public int GetUserSign(int id)
        {
            // The repository's int for this id is returned as is.
            return _userPoint.GetUserSign(id);
        }
    }
}
