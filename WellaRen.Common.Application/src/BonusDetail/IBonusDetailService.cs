/*
 * Declares reads of bonus detail rows by an integer id, either as one whole list or as a single
 * page with the total count.
 */
using WellaRen.Common.Application.BonusDetail.Dto;
using WellaRen.Common.Test;
using System.Collections.Generic;

namespace WellaRen.Common.Application.BonusDetail
{
    /// <summary>
    /// 分红信息接口
    /// </summary>
    public interface IBonusDetailService : IDependency
    {
        /// <summary>
        /// 根据id获取分红详细
        /// </summary>
        /// <param name="id">bonusId 分红期数id</param>
        /// <returns>分红详细列表</returns>
        List<OutputBonusDetail> GetBonusDetailByBonusNum(int id);
        /// <summary>
        /// Paged overload: pageIndex and pageSize pick the page, and count receives the total
        /// through out.
        /// </summary>
        List<OutputBonusDetail> GetBonusDetailByBonusNum(int id,int pageIndex,int pageSize, out int count);
    }
}
