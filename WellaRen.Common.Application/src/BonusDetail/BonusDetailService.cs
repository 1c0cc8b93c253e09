/*
 * Lists the dividend detail rows of one dividend batch, mapped to OutputBonusDetail, either all at
 * once or one page at a time. Both overloads register the map on the static Mapper before they
 * project the repository's rows.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.BonusDetail.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.BonusDetail
{
    /// <summary>
    /// 分红明细：按分红批次读取，分页与总数原样传出。
    /// </summary>
    public class BonusDetailService : IBonusDetailService
    {
        private IBonusDetailRepository _bonusDetail;

        public BonusDetailService(IBonusDetailRepository bonusDetail)
        {
            this._bonusDetail = bonusDetail;
        }

        public List<OutputBonusDetail> GetBonusDetailByBonusNum(int id)
        {
            Mapper.CreateMap<Models.BonusDetail, OutputBonusDetail>();
            return _bonusDetail.GetBonusDetailByBonusNum(id).Select(Mapper.Map<Models.BonusDetail, OutputBonusDetail>).ToList();
        }

        /// <summary>
        /// count is written by the repository call before Select runs, and mapping never changes
        /// it; pageIndex and pageSize are forwarded without checks.
        /// </summary>
        public List<OutputBonusDetail> GetBonusDetailByBonusNum(int id, int pageIndex, int pageSize, out int count)
        {
            Mapper.CreateMap<Models.BonusDetail, OutputBonusDetail>();
            return _bonusDetail.GetBonusDetailByBonusNum(id, pageIndex, pageSize, out count).Select(Mapper.Map<Models.BonusDetail, OutputBonusDetail>).ToList();
        }
    }
}
