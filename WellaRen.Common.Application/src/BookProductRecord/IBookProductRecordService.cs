/*
 * Declares product booking records: insert returning a success flag or a new id, partial update, a
 * per-project count for a reward, and per-user lists, paged or whole.
 */
using WellaRen.Common.Application.BookProductRecord.Dto;
using WellaRen.Common.Test;
using System.Collections.Generic;

namespace WellaRen.Common.Application.BookProductRecord
{
    /// <summary>
    /// 预约奖品记录接口
    /// </summary>
    public interface IBookProductRecordService : IDependency
    {
        /// <summary>
        /// 预约奖品
        /// </summary>
        bool InsertBookProductRecord(InputBookProductRecord bpr);

        /// <summary>
        /// 查询项目已预约奖品份额的人数
        /// </summary>
        /// <param name="pId">项目id</param>
        int GetBookProjectCountRecordByProject(int pId, int rewardId);

        /// <summary>
        /// 用户预约的奖品记录
        /// </summary>
        /// <param name="uId">用户id</param>
        List<OutputBookProductRecord> GetBookProductListByUId(int uId, int pageIndex, int pageSize, out int count);
        /// <summary>
        /// Unpaged counterpart of GetBookProductListByUId: it takes no page arguments and gives
        /// back no count.
        /// </summary>
        List<OutputBookProductRecord> GetBookProductListByUserId(int uId);

        /// <summary>
        /// Pairs the record with a List&lt;string&gt; modify, the same parameter shape the other
        /// Update methods here use, and reports the outcome as a bool.
        /// </summary>
        bool UpdateBookProductRecord(InputBookProductRecord input, List<string> modify);

        /// <summary>
        /// 添加预约项目记录（返回自增id）
        /// </summary>
        /// <param name="bp">预约项目份额记录</param>
        /// <returns>预约项目份额记录ID</returns>
        int InsertBookProjectOutputId(InputBookProductRecord bp);
    }
}
