using WellaRen.Common.Application.ZCIndustry.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.ZCIndustry
{
    /// <summary>
    /// Service contract for industries.
    /// </summary>
    public interface IZCIndustryService : WellaRen.Common.Test.IDependency
    {
        List<OutputIndustry> GetIndustryList(int id);
    }
}
