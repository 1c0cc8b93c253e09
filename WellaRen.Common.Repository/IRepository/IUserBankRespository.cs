/*
 * Declares UserBank access for a user: delete and set default by card id, a paged list, a single
 * read, add, and a field-list update.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 银行卡信息操作类(UserBankRespository)
    /// </summary>
    public interface IUserBankRespository : IDependency
    {
        bool DelBank(int uBankId,int uId);
        bool SetDefaule(int uId, int uBankId);
        List<UserBank> GetUserBanks(int uId, int pageIndex, int pageSize, out int count);
        UserBank GetUserBank(int userId);
        /// <summary>
        /// Besides the bool result, add writes a string through the out error parameter.
        /// </summary>
        bool AddUserBank(UserBank userBank, out string error);
        bool UpdateUserBank(UserBank userBank,List<string> list);
    }
}
