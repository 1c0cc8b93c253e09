/*
 * Declares SupportReward access: reads by project id, reward id or both, a batch read by a list of
 * ids, a subscription count, and a field-list update.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 支持回报Repository(SupportRewardRespository)
    /// </summary>
    public interface ISupportRewardRespository : IDependency
    {
        List<SupportReward> GetSupportRewardByPid(int pid);
        bool UpdateSupportReward(SupportReward supportReward,List<string> Field);
        SupportReward GetSupportRewardByPidAndRewardId(int pid, int rewardId);
        SupportReward GetSupportRewardByRewardId(int rewardId);
        /// <summary>
        /// Takes a list of ids so one call returns several rewards.
        /// </summary>
        List<SupportReward> GetSupportRewardList(List<int> ids);
        int GetSubscriptionByPid(int pid);
    }
}
