/*
 * Serves a project's reward tiers by passing each call to the injected repository and converting
 * between Models.SupportReward and the InputSupportReward and OutputSupportReward DTOs with
 * AutoMapper's static Mapper. Each method that maps first registers its type pair with
 * Mapper.CreateMap and then calls Mapper.Map, so the map exists before it is used.
 * GetSubscriptionByPid returns the repository's int untouched.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.SupportReward.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.SupportReward
{
    /// <summary>
    /// 项目回报档位：档位在 DTO 与 Models.SupportReward 之间映射后交给仓储。
    /// </summary>
    public class SupportRewardService : ISupportRewardService
    {
        /// <summary>
        /// Set only by the constructor and read by every method, so all calls share one repository
        /// instance.
        /// </summary>
        private ISupportRewardRespository _reward;

        public SupportRewardService(ISupportRewardRespository reward)
        {
            this._reward = reward;
        }

        public List<OutputSupportReward> GetSupportRewardByPid(int pid)
        {
            Mapper.CreateMap<Models.SupportReward, OutputSupportReward>();
            // Select takes Mapper.Map as a method group and maps each entity on its own; ToList
            // builds the list here, so an empty repository result gives an empty list.
            return _reward.GetSupportRewardByPid(pid).Select(Mapper.Map<Models.SupportReward, OutputSupportReward>).ToList();
        }

        public bool UpdateSupportReward(InputSupportReward input, List<string> modify)
        {
            Mapper.CreateMap<InputSupportReward, Models.SupportReward>();
            // modify goes to the repository unchanged, together with the mapped entity.
            return _reward.UpdateSupportReward(Mapper.Map<InputSupportReward, Models.SupportReward>(input), modify);
        }

        public OutputSupportReward GetSupportRewardByPidAndRewardId(int pid, int rewardId)
        {
            Mapper.CreateMap<Models.SupportReward, OutputSupportReward>();
            return Mapper.Map<Models.SupportReward, OutputSupportReward>(_reward.GetSupportRewardByPidAndRewardId(pid, rewardId));
        }

        public OutputSupportReward GetSupportRewardByRewardId(int rewardId)
        {
            Mapper.CreateMap<Models.SupportReward, OutputSupportReward>();
            return Mapper.Map<Models.SupportReward, OutputSupportReward>(_reward.GetSupportRewardByRewardId(rewardId));
        }

        public List<OutputSupportReward> GetSupportRewardList(List<int> ids)
        {
            Mapper.CreateMap<Models.SupportReward, OutputSupportReward>();
            return _reward.GetSupportRewardList(ids).Select(Mapper.Map<Models.SupportReward, OutputSupportReward>).ToList();
        }

        public int GetSubscriptionByPid(int pid)
        {
            return _reward.GetSubscriptionByPid(pid);
        }
    }
}
