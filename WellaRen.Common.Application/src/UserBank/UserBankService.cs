/*
 * Manages a user's bank cards by passing each call to the injected repository. Models.UserBank is
 * mapped to and from the single InputAndOutputUserBank DTO, which serves both directions. Delete
 * and set-default carry only ids. List, add, get and update each register their type pair on
 * AutoMapper's static Mapper before mapping.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.UserBank.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.UserBank
{
    /// <summary>
    /// 用户银行卡：卡在 DTO 与 Models.UserBank 之间映射；重复卡号、默认卡由仓储处理。
    /// </summary>
    public class UserBankService : IUserBankService
    {
        /// <summary>
        /// Set only by the constructor; every method delegates to it.
        /// </summary>
        private IUserBankRespository _userBank;

        public UserBankService(IUserBankRespository userBank)
        {
            this._userBank = userBank;
        }

        public bool DelBank(int uBankId, int uId)
        {
            return _userBank.DelBank(uBankId, uId);
        }

        public bool SetDefaule(int uId, int uBankId)
        {
            // The argument order differs from DelBank: the user id comes first and the card id
            // second.
            return _userBank.SetDefaule(uId, uBankId);
        }

        public List<InputAndOutputUserBank> GetUserBanks(int uId, int pageIndex, int pageSize, out int count)
        {
            Mapper.CreateMap<Models.UserBank, InputAndOutputUserBank>();
            // The repository writes count, and the value is passed back unchanged; each card is
            // mapped on its own.
            return _userBank.GetUserBanks(uId, pageIndex, pageSize, out count).Select(Mapper.Map<Models.UserBank, InputAndOutputUserBank>).ToList();
        }

        public bool AddUserBank(InputAndOutputUserBank userBank, out string error)
        {
            Mapper.CreateMap<InputAndOutputUserBank, Models.UserBank>();
            // error comes from the repository as is; this layer adds no checks of its own.
            return _userBank.AddUserBank(Mapper.Map<InputAndOutputUserBank, Models.UserBank>(userBank), out error);
        }

        public InputAndOutputUserBank GetUserBank(int userId)
        {
            Mapper.CreateMap<Models.UserBank, InputAndOutputUserBank>();
            // Looks up by user id, not by card id.
            return Mapper.Map<Models.UserBank, InputAndOutputUserBank>(_userBank.GetUserBank(userId));
        }

        public bool UpdateUserBank(InputAndOutputUserBank userBank, List<string> list)
        {
            Mapper.CreateMap<InputAndOutputUserBank, Models.UserBank>();
            return _userBank.UpdateUserBank(Mapper.Map<InputAndOutputUserBank, Models.UserBank>(userBank), list);
        }
    }
}
