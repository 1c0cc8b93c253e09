using WellaRen.Common.Application.Award.Dto;
using WellaRen.Common.Test;
using System.Collections.Generic;

namespace WellaRen.Common.Application.Award
{
    /// <summary>
    /// 抽奖接口
    /// </summary>
    public interface IAwardService : IDependency
    {
        /// <summary>
        /// 随机抽取指定数量的奖品
        /// </summary>
        /// <param name="count">指定数量</param>
        /// <returns>奖品列表</returns>
        List<OutputAward> GetAward(int count);
    }
}
