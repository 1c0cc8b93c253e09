/*
 * Manages users' bank cards: adding, deleting, listing and choosing the default card. Delete and
 * set-default both require the card to belong to the given user. AddUserBank rejects any card
 * number already stored for any user. When a card added as default is saved, it calls SetDefaule
 * so that no other card of that user keeps the default flag. UpdateUserBank forces the flag on but
 * does not clear it on other cards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    /// <summary>
    /// 银行卡信息操作类
    /// </summary>
    public class UserBankRespository : Repository<UserBank>, IUserBankRespository,IDependency
    {
        /// <summary>
        /// 删除银行卡信息
        /// </summary>
        /// <param name="uBankId"></param>
        /// <param name="uId"></param>
        /// <returns></returns>
        public bool DelBank(int uBankId,int uId)
        {
            // Matching on both Id and UserId means a user can only delete their own card.
            return DeleteEntity(n => n.Id == uBankId && n.UserId == uId);
        }

        /// <summary>
        /// 设置默认的银行卡
        /// </summary>
        public bool SetDefaule(int uId, int uBankId)
        {
            // Nothing is changed unless the card belongs to this user.
            var owned = GetQuery().Any(n => n.Id == uBankId && n.UserId == uId);
            if (!owned)
            {
                return false;
            }
            var cardlist = GetQuery().Where(n => n.IsDefault == true && n.UserId == uId).ToList();
            if (cardlist != null)
            {
                foreach (var card in cardlist)
                {
                    card.IsDefault = false;
                    // Only the IsDefault property is named in the update, so each previous default
                    // card loses its flag one at a time.
                    UpdateEntity(card, new List<string>() { "IsDefault" });
                }
            }
            // A stub entity carrying only Id and IsDefault is enough for the update, because
            // IsDefault is the only property named.
            var upcard = new UserBank();
            upcard.Id = uBankId;
            upcard.IsDefault = true;
            var success = UpdateEntity(upcard, new List<string>() { "IsDefault" });
            return success ? true : false;
        }

        /// <summary>
        /// 获取用户的银行卡列表
        /// </summary>
        /// <param name="uId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<UserBank> GetUserBanks(int uId, int pageIndex, int pageSize, out int count)
        {
            count = GetQuery().Where(n => n.UserId == uId).Count();
            // Newest cards first; pageIndex is 1-based, so pageIndex 2 with pageSize 5 skips 5
            // rows.
            return GetQuery().Where(n => n.UserId == uId).OrderByDescending(m => m.AddDate).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }

        /// <summary>
        /// 获取用户银行卡的信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public UserBank GetUserBank(int userId)
        {
            // Returns the first card that matches the user, which is not necessarily the default
            // one.
            return FirstOrDefault(u => u.UserId == userId);
        }

        /// <summary>
        /// 添加银行卡的信息
        /// </summary>
        /// <param name="userBank"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool AddUserBank(UserBank userBank, out string error)
        {
            error = "";
            // The duplicate check covers card numbers of all users, not only this user's.
            int ccount = GetQuery().Where(n => n.BankNum == userBank.BankNum).Count();
            if (ccount > 0)
            {
                error = "此卡已经添加过了！！";
                return false;
            }
            userBank.AddDate = DateTime.Now;
            var success = AddEntity(userBank);
            //如果入库成功并且是默认的银行卡，就设置其他的字段为0；
            if (success)
            {
                if (userBank.IsDefault)
                {
                    // Uses the Id held on userBank after the insert. The result of SetDefaule is
                    // ignored, so the method's return value reflects only the insert.
                    SetDefaule(userBank.UserId, userBank.Id);
                }
            }
            return success;
        }

        public bool UpdateUserBank(UserBank userBank,List<string> list)
        {
            // Overrides the caller's IsDefault value before updating.
            userBank.IsDefault = true;
            return UpdateEntity(userBank, list);
        }
    }
}
