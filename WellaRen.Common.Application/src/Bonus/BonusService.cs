/*
 * Reads a project's dividend batches from the repository and maps them to OutputBonus. A method
 * returns either one batch, found by project or by period and year, or a list of batches. Each
 * method first registers the Models.Bonus-to-OutputBonus map on the static Mapper and then maps
 * the repository result, so no separate setup step is needed.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.Bonus.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.Bonus
{
    /// <summary>
    /// 分红批次：仓储返回的 Models.Bonus 映射为 OutputBonus（空的日期、回报率映射为默认值）。
    /// </summary>
    public class BonusService : IBonusService
    {
        private IBonusRespository _bonus;

        public BonusService(IBonusRespository bonus)
        {
            this._bonus = bonus;
        }

        public OutputBonus GetBonusByProjectId(int pid)
        {
            Mapper.CreateMap<Models.Bonus, OutputBonus>();
            // Single-record lookup: the repository's one Models.Bonus is mapped as a whole.
            return Mapper.Map<Models.Bonus, OutputBonus>(_bonus.GetBonusByProjectId(pid));
        }

        public OutputBonus GetBonusByPeriods(int pid, int periodsId, string year)
        {
            Mapper.CreateMap<Models.Bonus, OutputBonus>();
            // year is a string, and it is passed on together with periodsId as given, with no
            // parsing or checks here.
            return Mapper.Map<Models.Bonus, OutputBonus>(_bonus.GetBonusByPeriods(pid, periodsId, year));
        }

        public List<OutputBonus> GetBonusById(int pid)
        {
            Mapper.CreateMap<Models.Bonus, OutputBonus>();
            return _bonus.GetBonusById(pid).Select(Mapper.Map<Models.Bonus, OutputBonus>).ToList();
        }

        public List<OutputBonus> GetBonusByPid(int pid)
        {
            Mapper.CreateMap<Models.Bonus, OutputBonus>();
            // GetBonusById, GetBonusByPid and GetBonusPeriodsByPid differ only in which repository
            // query runs; each maps its result list the same way.
            return _bonus.GetBonusByPid(pid).Select(Mapper.Map<Models.Bonus, OutputBonus>).ToList();
        }

        public List<OutputBonus> GetBonusPeriodsByPid(int pid, string year)
        {
            Mapper.CreateMap<Models.Bonus, OutputBonus>();
            return _bonus.GetBonusPeriodsByPid(pid, year).Select(Mapper.Map<Models.Bonus, OutputBonus>).ToList();
        }
    }
}
