/*
 * Reads and updates the support rewards offered by projects. There are lookups by project, by
 * reward id, or by both, and a lookup for a list of ids. One method sums a project's Subscription
 * values. All reads and the partial-field update go through members inherited from the generic
 * repository base. Single-record lookups return null when nothing matches.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WellaRen.Common.Repository
{
    /// <summary>
    /// 支持回报Repository
    /// </summary>
    public class SupportRewardRespository : Repository<SupportReward>, ISupportRewardRespository, IDependency
    {
        /// <summary>
        /// 根据项目ID获取项目回报
        /// </summary>
        /// <param name="pid">项目ID</param>
        /// <returns>项目回报</returns>
        public List<SupportReward> GetSupportRewardByPid(int pid)
        {
            // Rewards come back sorted by SupportMoney ascending, cheapest tier first.
            List<SupportReward> srList = GetList(m => m.ProjectId == pid).OrderBy(m=>m.SupportMoney).ToList();   
            return srList;
        }
        /// <summary>
        /// 跟新项目回报
        /// </summary>
        /// <param name="supportReward">项目回报</param>
        /// <param name="Field">要更新的字段</param>
        /// <returns>跟新结果</returns>
        public bool UpdateSupportReward(SupportReward supportReward,List<string> Field)
        {
            try
            {
                // Only the field names listed in Field are passed to the base update. Any
                // exception from it reaches the caller unchanged.
                return UpdateEntity(supportReward,Field);//调用基类中的更新实体方法
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 根据项目id和回报Id获取项目回报
        /// </summary>
        /// <param name="pid">项目id</param>
        /// <param name="rewardId">回报Id</param>
        /// <returns>项目回报</returns>
        public SupportReward GetSupportRewardByPidAndRewardId(int pid, int rewardId)
        {
            // Requiring both ProjectId and Id means a reward id that belongs to another project
            // gives null.
            SupportReward userReward = GetQuery().Where(m => m.ProjectId == pid && m.Id == rewardId).FirstOrDefault();
            return userReward;
        }
        /// <summary>
        /// 根据回报Id获取项目回报
        /// </summary>
        /// <param name="rewardId">回报Id</param>
        /// <returns>项目回报</returns>
        public SupportReward GetSupportRewardByRewardId(int rewardId)
        {
            SupportReward userReward = GetQuery().Where(m => m.Id == rewardId).FirstOrDefault();
            return userReward;
        }
        /// <summary>
        /// 根据回报Ids获取项目回报列表
        /// </summary>
        /// <param name="ids">回报Id列表</param>
        /// <returns>项目回报列表</returns>
        public List<SupportReward> GetSupportRewardList(List<int> ids)
        {
            // The ids list is used inside the predicate via Contains, matching any reward whose Id
            // appears in it. Duplicate ids do not duplicate results.
            List<SupportReward> userReward = GetList(m => ids.Contains(m.Id)).ToList();
            return userReward;
        }
        /// <summary>
        /// 获取项目回报总数
        /// </summary>
        /// <param name="pid">项目Id</param>
        /// <returns>项目回报总数</returns>
        public int GetSubscriptionByPid(int pid)
        {
            // Subscription is nullable, so the sum can be null, for example when the project has
            // no rewards. GetValueOrDefault turns that into 0.
            int sumNumber = Entity.Where(m => m.ProjectId == pid).Sum(m=>m.Subscription).GetValueOrDefault();
            return sumNumber;
        }

    }
}
