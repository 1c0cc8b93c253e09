/*
 * Handles withdrawal records through the injected repository: a paged read by user and date range,
 * an insert, and a per-id total. InputUserWithdraw and OutputUserWithdraw are mapped to and from
 * Models.UserWithdraw with AutoMapper's static Mapper, and each map is registered just before use.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.UserWithdraw.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.UserWithdraw
{
    /// <summary>
    /// 提现记录：记录在 DTO 与 Models.UserWithdraw 之间映射，分页与总数原样传出。
    /// </summary>
    public class UserWithdrawService : IUserWithdrawService
    {
        private IUserWithdrawRespository _userWithdraw;

        public UserWithdrawService(IUserWithdrawRespository userWithdraw)
        {
            this._userWithdraw = userWithdraw;
        }

        public List<OutputUserWithdraw> GetUserWithdraw(int uId, int pageIndex, int pageSize, DateTime start, DateTime end, out int count)
        {
            Mapper.CreateMap<Models.UserWithdraw, OutputUserWithdraw>();
            // The repository writes count, and the value is passed back unchanged; the date range
            // and page values go through as given.
            return _userWithdraw.GetUserWithdraw(uId, pageIndex, pageSize, start, end, out count).Select(Mapper.Map<Models.UserWithdraw, OutputUserWithdraw>).ToList();
        }

        public bool InsertUserWithdraw(InputUserWithdraw userWithdraw)
        {
            Mapper.CreateMap<InputUserWithdraw, Models.UserWithdraw>();
            return _userWithdraw.InsertUserWithdraw(Mapper.Map<InputUserWithdraw, Models.UserWithdraw>(userWithdraw));
        }

        public decimal GetUserWithdrawCountById(int id)
        {
            // The decimal from the repository is returned as is; no mapping takes place.
            return _userWithdraw.GetUserWithdrawCountById(id);
        }
    }
}
