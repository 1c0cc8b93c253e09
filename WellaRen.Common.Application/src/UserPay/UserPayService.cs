/*
 * Handles recharge records through the injected repository: paged reads by user and date range,
 * inserts, updates of named fields, and two lookups that return repository values unchanged. Each
 * method that maps registers its type pair on AutoMapper's static Mapper before calling Map.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.UserPay.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.UserPay
{
    /// <summary>
    /// 充值记录：记录在 DTO 与 Models.UserPay 之间映射，分页与总数原样传出。
    /// </summary>
    public class UserPayService : IUserPayService
    {
        private IUserPayRespository _userPay;

        public UserPayService(IUserPayRespository userPay)
        {
            this._userPay = userPay;
        }

        public List<OutputUserPay> GetUserPay(int uId, int pageIndex, int pageSize, DateTime start, DateTime end, out int count)
        {
            Mapper.CreateMap<Models.UserPay, OutputUserPay>();
            // The repository writes count, and the value is passed back unchanged; each record is
            // mapped on its own.
            return _userPay.GetUserPay(uId, pageIndex, pageSize, start, end, out count).Select(Mapper.Map<Models.UserPay, OutputUserPay>).ToList();
        }

        public int InsertUserPay(InputUserPay userpay)
        {
            Mapper.CreateMap<InputUserPay, Models.UserPay>();
            // Returns the repository's int, not a bool like the other writes here.
            return _userPay.InsertUserPay(Mapper.Map<InputUserPay, Models.UserPay>(userpay));
        }

        public decimal GetUserPayCountById(int id)
        {
            return _userPay.GetUserPayCountById(id);
        }

        public bool UpdateUserPay(InputUserPay userpay, List<string> modify)
        {
            Mapper.CreateMap<InputUserPay, Models.UserPay>();
            // modify is passed to the repository unchanged, together with the mapped record.
            return _userPay.UpdateUserPay(Mapper.Map<InputUserPay, Models.UserPay>(userpay), modify);
        }

        public bool CheckPayIsEnable(int payId)
        {
            // payId goes straight through; no mapping is involved.
            return _userPay.CheckPayIsEnable(payId);
        }
    }
}
