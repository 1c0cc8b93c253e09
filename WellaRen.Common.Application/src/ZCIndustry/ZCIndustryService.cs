using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.ZCIndustry.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.ZCIndustry
{
    /// <summary>
    /// 行业：按父行业读取子行业。
    /// </summary>
    public class ZCIndustryService : IZCIndustryService
    {
        private IZCIndustryRespository _industry;

        public ZCIndustryService(IZCIndustryRespository industry)
        {
            this._industry = industry;
        }

        public List<OutputIndustry> GetIndustryList(int id)
        {
            Mapper.CreateMap<Models.ZCIndustry, OutputIndustry>();
            return _industry.GetIndustryList(id).Select(Mapper.Map<Models.ZCIndustry, OutputIndustry>).ToList();
        }
    }
}
