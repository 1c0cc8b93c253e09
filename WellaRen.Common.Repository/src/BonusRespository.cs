using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;
using System.Collections.Generic;
using System.Linq;

namespace WellaRen.Common.Repository
{
    /// <summary>
    /// 红利批次Respository
    /// </summary>
    public class BonusRespository : Repository<Bonus>, IBonusRespository, IDependency
    {
        /// <summary>
        /// 项目最新一期分红(开始时间最晚)
        /// </summary>
        public Bonus GetBonusByProjectId(int pid)
        {
            return GetList(m => m.ProjectId == pid).OrderByDescending(m => m.BonusStartTime).FirstOrDefault();
        }

        /// <summary>
        /// periodsId为分红批次的Id
        /// </summary>
        public Bonus GetBonusByPeriods(int pid, int periodsId, string year)
        {
            return FirstOrDefault(m => m.ProjectId == pid && m.Id == periodsId && m.BonusYear == year);
        }

        public List<Bonus> GetBonusById(int pid)
        {
            return GetBonusByPid(pid);
        }

        /// <summary>
        /// 项目的全部分红，按开始时间先后
        /// </summary>
        public List<Bonus> GetBonusByPid(int pid)
        {
            return GetList(m => m.ProjectId == pid).OrderBy(m => m.BonusStartTime).ToList();
        }

        public List<Bonus> GetBonusPeriodsByPid(int pid, string year)
        {
            return GetList(m => m.ProjectId == pid && m.BonusYear == year).OrderBy(m => m.BonusStartTime).ToList();
        }
    }
}
