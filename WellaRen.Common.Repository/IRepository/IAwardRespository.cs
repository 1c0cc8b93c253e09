/*
 * Declares one read, GetAward, that takes an int count and returns a list of Award records.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by AwardRespository.
    /// </summary>
    public interface IAwardRespository : IDependency
    {
        List<Models.Award> GetAward(int count);
    }
}
