/*
 * Declares BonusDetail list reads by an int id, as an unpaged overload and a paged overload
 * reporting count through an out parameter.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by BonusDetailRegistration.
    /// </summary>
    public interface IBonusDetailRepository : IDependency
    {
        List<BonusDetail> GetBonusDetailByBonusNum(int id);
        List<BonusDetail> GetBonusDetailByBonusNum(int id, int pageIndex, int pageSize, out int count);
    }
}
