/*
 * Declares UserRedPacket access, partly filtered by caller-supplied predicates. It also has reads
 * by id or user id, decimal totals, counts, unused and distinct lists, and updates.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 用户红包Respository层(UserRedPacketRespository)
    /// </summary>
    public interface IUserRedPacketRespository : IDependency
    {
        bool AddUserRedPacket(UserRedPacket redPacket);
        /// <summary>
        /// where is an Expression&lt;Func&lt;UserRedPacket, bool&gt;&gt;, so a caller's lambda
        /// arrives as an expression tree rather than a compiled delegate; this overload is paged
        /// with an out count.
        /// </summary>
        List<UserRedPacket> GetUserRedPacket(Expression<Func<UserRedPacket, bool>> where,int pageIndex,int pageSize,out int count);
        bool UpdateUserRedPacket(UserRedPacket entity, List<string> modify);
        UserRedPacket GetUserRedPacketById(int Id);
        List<UserRedPacket> GetUserRedPacketByUserId(int uId);
        List<UserRedPacket> GetUserRedPacket(Expression<Func<UserRedPacket, bool>> where);
        decimal GetUserRedPacketCount(int uId);
        decimal GetUserRedPacketCountByUse(int uId);
        int GetUserRedPacketCountByUserId(int uId);
        bool UpdateRedPacketByUseMoney(UserRedPacket redPacket);
        List<UserRedPacket> GetUserRedPacketByUnused(int Uid);
        /// <summary>
        /// Takes the same predicate form as GetUserRedPacket.
        /// </summary>
        List<UserRedPacket> GetUserRedPacketByDistinct(Expression<Func<UserRedPacket, bool>> where);
    }
}
