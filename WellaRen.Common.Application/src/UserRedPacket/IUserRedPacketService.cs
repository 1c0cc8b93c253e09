using WellaRen.Common.Application.UserRedPacket.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.UserRedPacket
{
    /// <summary>
    /// Service contract for user red packets.
    /// </summary>
    public interface IUserRedPacketService : WellaRen.Common.Test.IDependency
    {
        /// <summary>
        /// 添加红包
        /// </summary>
        /// <param name="redPacket">红包对象</param>
        /// <returns>返回添加的结果</returns>
        bool AddUserRedPacket(InputUserRedPacket redPacket);
        /// <summary>
        /// 获取某人的红包
        /// </summary>
        /// <param name="Uid">用户UID</param>
        /// <param name="Status">红包状态</param>
        /// <param name="pageIndex">第几页的红包</param>
        /// <param name="pageSize">多少条红包</param>
        /// <param name="count">红包总数</param>
        /// <returns>红包的对象集合</returns>
        List<OutputUserRedPacket> GetUserRedPacket(int Uid, int Status, int pageIndex, int pageSize, out int count);
        /// <summary>
        /// 获取红包
        /// </summary>
        /// <param name="Uid">用户的UID</param>
        /// <param name="pageIndex">第几页的红包</param>
        /// <param name="pageSize">多少条红包</param>
        /// <param name="count">红包总数</param>
        /// <returns>红包的对象集合</returns>
        List<OutputUserRedPacket> GetUserRedPacket(int Uid, int pageIndex, int pageSize, out int count);
        /// <summary>
        /// Both update overloads write only the fields named in modify; this one takes an input
        /// object.
        /// </summary>
        bool UpdateUserRedPacket(InputUserRedPacket entity, List<string> modify);
        /// <summary>
        /// This overload takes an output object, so callers can write back a red packet they just
        /// loaded.
        /// </summary>
        bool Update(OutputUserRedPacket entity, List<string> modify);
        /// <summary>
        /// 根据到期时间获取红包
        /// </summary>
        /// <param name="Uid">用户UID</param>
        /// <param name="pageIndex">第几页的红包</param>
        /// <param name="pageSize">多少条红包</param>
        /// <param name="count">红包总数</param>
        /// <returns>红包的对象集合</returns>
        List<OutputUserRedPacket> GetUserRedPacketByExpire(int Uid, int pageIndex, int pageSize, out int count);
        /// <summary>
        /// 获取某人的不限制红包
        /// </summary>
        /// <param name="Uid">用户的UID</param>
        /// <returns>返回红包的对象集合</returns>
        List<OutputUserRedPacket> GetUserRedPacketByUnlimited(int Uid);
        /// <summary>
        /// 获取用户的正在使用的和未使用的红包
        /// </summary>
        /// <param name="Uid">用户的UID</param>
        /// <returns>红包的对象集合</returns>
        List<OutputUserRedPacket> GetUserRedPacketByNormalAndDistinct(int Uid);
        /// <summary>
        /// 根据红包Id获取相应的红包
        /// </summary>
        /// <param name="Id">红包的ID</param>
        /// <returns>红包的对象</returns>
        OutputUserRedPacket GetUserRedPacketById(int Id);
        /// <summary>
        /// 根据用户UID获取相应的红包
        /// </summary>
        /// <param name="uId">用户的UID</param>
        /// <returns>红包的对象集合</returns>
        List<OutputUserRedPacket> GetUserRedPacketByUserId(int uId);
        /// <summary>
        /// 获取某人红包的总数
        /// </summary>
        /// <param name="Id">用户的UID</param>
        /// <returns>红包的总数</returns>
        int GetUserRedPacketCountByUserId(int Id);

        /// <summary>
        /// 新增用户红包
        /// </summary>
        /// <param name="Uid"></param>
        /// <param name="Money"></param>
        /// <param name="MinInvestmentMoney"></param>
        /// <param name="Description"></param>
        /// <param name="Astrict"></param>
        /// <returns></returns>
        bool AddUserRedPacket(int Uid, decimal Money, decimal MinInvestmentMoney, string Description = "", bool Astrict = false);

        /// <summary>
        /// 邀请使用
        /// </summary>
        /// <param name="Uid"></param>
        /// <returns></returns>
        bool AddUserRedPacket(int Uid);
    }
}
