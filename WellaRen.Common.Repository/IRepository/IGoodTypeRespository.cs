/*
 * Declares one parameterless read returning every GoodType as a list.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by GoodTypeRespository.
    /// </summary>
    public interface IGoodTypeRespository : IDependency
    {
        List<GoodType> GetAllGoodTypes();
    }
}
