using WellaRen.Common.Application.Bonus.Dto;
using WellaRen.Common.Test;
using System.Collections.Generic;

namespace WellaRen.Common.Application.Bonus
{
    public interface IBonusService : IDependency
    {
        /// <summary>
        /// 根据项目Id获取最新的分红信息
        /// </summary>
        /// <param name="pid">项目Id</param>
        /// <returns>分红信息</returns>
        OutputBonus GetBonusByProjectId(int pid);
        /// <summary>
        /// Gets one dividend record, picked by project, period id and year. year is passed as a
        /// string.
        /// </summary>
        OutputBonus GetBonusByPeriods(int pid, int periodsId, string year);

        /// <summary>
        /// 根据项目Id获取所有的分红信息
        /// </summary>
        /// <param name="pid">项目Id</param>
        /// <returns>指定项目分红信息的列表</returns>
        List<OutputBonus> GetBonusById(int pid);

        /// <summary>
        /// 根据项目Id获取所有的分红信息
        /// </summary>
        /// <param name="pid">项目Id</param>
        /// <returns>指定项目分红信息的列表</returns>
        List<OutputBonus> GetBonusByPid(int pid);

        /// <summary>
        /// 获取分红期数
        /// </summary>
        /// <param name="pid">项目ID</param>
        /// <param name="year">年</param>
        List<OutputBonus> GetBonusPeriodsByPid(int pid, string year);
    }
}
