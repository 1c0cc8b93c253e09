/*
 * Declares support reward reads by project id, by reward id, by both, or by a list of ids, plus an
 * update that takes a modify list. GetSubscriptionByPid returns an int for a project.
 */
using WellaRen.Common.Application.SupportReward.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.SupportReward
{
    public interface ISupportRewardService : WellaRen.Common.Test.IDependency
    {
        List<OutputSupportReward> GetSupportRewardByPid(int pid);
        bool UpdateSupportReward(InputSupportReward input, List<string> modify);
        OutputSupportReward GetSupportRewardByPidAndRewardId(int pid, int rewardId);
        OutputSupportReward GetSupportRewardByRewardId(int rewardId);
        List<OutputSupportReward> GetSupportRewardList(List<int> ids);
        int GetSubscriptionByPid(int pid);
    }
}
