using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by ZCIndustryRespository.
    /// </summary>
    public interface IZCIndustryRespository : IDependency
    {
        List<ZCIndustry> GetIndustryList(int id);
    }
}
