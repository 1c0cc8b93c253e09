/*
 * Declares management of a user's bank accounts. It covers a paged listing with count, an add with
 * an error string out, an update with a list, delete, and default selection.
 */
using WellaRen.Common.Application.UserBank.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.UserBank
{
    public interface IUserBankService:WellaRen.Common.Test.IDependency
    {
        bool DelBank(int uBankId ,int uId);
        /// <summary>
        /// The argument order here is user id then bank id, the reverse of DelBank.
        /// </summary>
        bool SetDefaule(int uId, int uBankId);
        List<InputAndOutputUserBank> GetUserBanks(int uId,int pageIndex,int pageSize,out int count);
        bool AddUserBank(InputAndOutputUserBank userBank, out string error);
        InputAndOutputUserBank GetUserBank(int userId);
        bool UpdateUserBank(InputAndOutputUserBank userBank, List<string> list);
    }
}
