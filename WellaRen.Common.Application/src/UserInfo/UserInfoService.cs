/*
 * Reads and saves a user's profile through the injected repository. It maps Models.UserInfo to
 * OutputUserInfo for reads and InputUserInfo to the model for saves.
 */
using AutoMapper;
using WellaRen.Common.Application.UserInfo.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.UserInfo
{
    /// <summary>
    /// 用户个人资料：没有资料时新增，否则更新（由仓储决定）。
    /// </summary>
    public class UserInfoService : IUserInfoService
    {
        private IUserInfoRespository _userInfo;

        public UserInfoService(IUserInfoRespository userInfo)
        {
            this._userInfo = userInfo;
        }

        public OutputUserInfo GetUserInfo(int uId)
        {
            Mapper.CreateMap<Models.UserInfo, OutputUserInfo>();
            return Mapper.Map<Models.UserInfo, OutputUserInfo>(_userInfo.GetUserInfo(uId));
        }

        public bool UpdateUserInfo(InputUserInfo userInfo)
        {
            Mapper.CreateMap<InputUserInfo, Models.UserInfo>();
            // No list of changed field names is passed, unlike the update methods of the other
            // services, so the repository receives the whole mapped record.
            return _userInfo.UpdateUserInfo(Mapper.Map<InputUserInfo, Models.UserInfo>(userInfo));
        }
    }
}
