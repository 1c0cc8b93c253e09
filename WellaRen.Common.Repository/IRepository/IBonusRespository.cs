/*
 * Declares Bonus reads keyed by project id: a single record, one chosen by period id and year, and
 * three list variants.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 红利批次仓储接口(BonusRespository)
    /// </summary>
    public interface IBonusRespository : IDependency
    {
        Bonus GetBonusByProjectId(int pid);
        /// <summary>
        /// year is passed as a string, not an int, beside the int periodsId.
        /// </summary>
        Bonus GetBonusByPeriods(int pid, int periodsId, string year);
        List<Bonus> GetBonusById(int pid);
        List<Bonus> GetBonusByPid(int pid);
        List<Bonus> GetBonusPeriodsByPid(int pid, string year);
    }
}
