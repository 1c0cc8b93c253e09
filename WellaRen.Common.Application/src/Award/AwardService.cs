/*
 * Fetches awards from the repository, passing count through unchanged, and returns them mapped to
 * OutputAward in the order received.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.Award.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.Award
{
    /// <summary>
    /// 奖品：仓储给出的奖品（最新的 count 个）映射为 OutputAward，由调用方在其中抽取。
    /// </summary>
    public class AwardService : IAwardService
    {
        private IAwardRespository _award;

        public AwardService(IAwardRespository award)
        {
            this._award = award;
        }

        public List<OutputAward> GetAward(int count)
        {
            Mapper.CreateMap<Models.Award, OutputAward>();
            // ToList maps every award here, while the map registered on the line above is in
            // place.
            return _award.GetAward(count).Select(Mapper.Map<Models.Award, OutputAward>).ToList();
        }
    }
}
