/*
 * Manages user red packets: adding and updating them, paged and filtered queries, sums over a
 * user's unexpired type-20 packets, and a money-ordered list with one packet per amount.
 * UserComparer treats packets with equal Money as duplicates, so the distinct query can drop
 * repeats.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.IRepository;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Models;
using WellaRen.Common.Test;
using System.Data.Entity;
using System.Linq.Expressions;
namespace WellaRen.Common.Repository
{
    /// <summary>
    /// 用户红包Respository层
    /// </summary>
    public class UserRedPacketRespository : Repository<UserRedPacket>, IUserRedPacketRespository, IDependency
    {
        #region 添加红包记录
        public bool AddUserRedPacket(UserRedPacket redPacket)
        {
            return AddEntity(redPacket);
        }
        #endregion

        #region 查询红包记录
        public List<UserRedPacket> GetUserRedPacket(Expression<Func<UserRedPacket, bool>> where,int pageIndex,int pageSize,out int count)
        {
            // Paging and the total count come from the base helper, with AddDate passed as the
            // ordering key.
            return GetPageDataByDateTimeOrder(where, n => n.AddDate,pageIndex,pageSize,out count).ToList();
        }
        #endregion

        #region 修改用户红包信息
        public bool UpdateUserRedPacket(UserRedPacket entity, List<string> modify)
        {
            return UpdateEntity(entity, modify);
        }
        #endregion

        #region 根据Id获取红包
        public UserRedPacket GetUserRedPacketById(int Id)
        {
            // Returns null when no packet has this Id, and throws if more than one does.
            return Entity.Where(n => n.Id == Id).SingleOrDefault();
        }
        #endregion

        #region 查询用户红包信息
        public List<UserRedPacket> GetUserRedPacketByUserId(int uId)
        {
            return Entity.Where(m => m.UsersId == uId).ToList();
        }
        #endregion

        #region 查询 动态条件查询红包
        public List<UserRedPacket> GetUserRedPacket(Expression<Func<UserRedPacket, bool>> where)
        {
            return Entity.Where(where).ToList();
        }
        #endregion

        #region 查询当前红包金额
        public decimal GetUserRedPacketCount(int uId)
        {
            // Counts unexpired type-20 packets first so that Sum runs only on a non-empty set, and
            // returns 0 otherwise.
            if (Entity.Where(n => n.UsersId == uId && n.ValidTime > DateTime.Now && n.Type == 20).Count() > 0)
            {
                return Entity.Where(n => n.UsersId == uId && n.ValidTime > DateTime.Now && n.Type == 20).Sum(n => n.Money);
            }
            else
            {
                return 0;
            }
        }

        #endregion

        #region 查询当前可使用加息券金额
        public decimal GetUserRedPacketCountByUse(int uId)
        {
            if (Entity.Where(n => n.UsersId == uId && n.ValidTime > DateTime.Now && n.Type == 20).Count() > 0)
            {
                // Uses the same filter as the money total, but sums MinInvestmentMoney instead of
                // Money.
                return Entity.Where(n => n.UsersId == uId && n.ValidTime > DateTime.Now && n.Type == 20).Sum(n=>n.MinInvestmentMoney);
            }
            else
            {
                return 0;
            }
        }

        #endregion

        #region 查询加息券多少条
        public int GetUserRedPacketCountByUserId(int uId)
        {
            return Entity.Where(n => n.UsersId == uId).Count();
        }
        #region 修改红包
        public bool UpdateRedPacketByUseMoney(UserRedPacket redPacket)
        {
            // Only MinInvestmentMoney is named as the field to update.
            return UpdateEntity(redPacket, new List<string> { "MinInvestmentMoney" });
        }
        #endregion
        #endregion


        #region 获取用户不可用红包
        public List<UserRedPacket> GetUserRedPacketByUnused(int Uid)
        {
            // Picks unexpired type-20 packets whose Money still exceeds MinInvestmentMoney, with
            // the smallest MinInvestmentMoney first.
            return Entity.Where(n => n.UsersId == Uid && n.ValidTime > DateTime.Now && n.Type == 20 && n.Money > n.MinInvestmentMoney).OrderBy(n => n.MinInvestmentMoney).ToList();
        }
        #endregion

        #region 加息券排序(金额相同者,去掉后面重复的,保留最新发行的)
        public List<UserRedPacket> GetUserRedPacketByDistinct(Expression<Func<UserRedPacket, bool>> where)
        {
            // Sorting by Id before the in-memory Distinct decides which packet survives for each
            // amount, since Distinct keeps the first occurrence.
            List<UserRedPacket> list =Entity.Where(where).Distinct().OrderBy(n=>n.Id).ToList();
            // Example: Ids 3, 5 and 8 with Money 10, 10 and 20 keep 3 and 8, then return 8 before
            // 3 by descending Money.
            list = list.Distinct(new UserComparer()).OrderByDescending(n => n.Money).ToList();
            return list;
        }
        #endregion
    }

    public class UserComparer : IEqualityComparer<UserRedPacket>
    {
        public bool Equals(UserRedPacket t1, UserRedPacket t2)
        {
            // Equality looks only at Money, so packets that differ in every other field still
            // match.
            if (t1.Money==t2.Money)
                return true;
            else
                return false;
        }

        public int GetHashCode(UserRedPacket obj)
        {
            return obj.ToString().GetHashCode();
        }
    }
}
