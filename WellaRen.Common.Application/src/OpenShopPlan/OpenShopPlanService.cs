/*
 * Reads, inserts and updates open-shop plans through the repository. Input DTOs are mapped to
 * Models.OpenShopPlan before writing. The read maps the model to OutputOpenShopPlan. Each method
 * registers its AutoMapper map before mapping.
 */
using AutoMapper;
using System.Collections.Generic;
using WellaRen.Common.Application.OpenShopPlan.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.OpenShopPlan
{
    /// <summary>
    /// 开店计划：计划在 DTO 与 Models.OpenShopPlan 之间映射后交给仓储。
    /// </summary>
    public class OpenShopPlanService : IOpenShopPlanService
    {
        private IOpenShopPlanRepository _openShopPlan;

        public OpenShopPlanService(IOpenShopPlanRepository openShopPlan)
        {
            this._openShopPlan = openShopPlan;
        }

        /// <summary>
        /// Maps the plan the repository returns for this project id.
        /// </summary>
        public OutputOpenShopPlan GetOpenShopPlanByProjectId(int id)
        {
            Mapper.CreateMap<Models.OpenShopPlan, OutputOpenShopPlan>();
            return Mapper.Map<Models.OpenShopPlan, OutputOpenShopPlan>(_openShopPlan.GetOpenShopPlanByProjectId(id));
        }

        /// <summary>
        /// The bool is the repository's insert result for the mapped model.
        /// </summary>
        public bool InsertOpenShopPlan(InputOpenShopPlan osp)
        {
            Mapper.CreateMap<InputOpenShopPlan, Models.OpenShopPlan>();
            return _openShopPlan.InsertOpenShopPlan(Mapper.Map<InputOpenShopPlan, Models.OpenShopPlan>(osp));
        }

        /// <summary>
        /// The model is fully mapped from the DTO, while modify goes to the repository unchanged.
        /// The repository uses it when writing the update.
        /// </summary>
        public bool UpdateOpenShopPlan(InputOpenShopPlan osp, List<string> modify)
        {
            Mapper.CreateMap<InputOpenShopPlan, Models.OpenShopPlan>();
            return _openShopPlan.UpdateOpenShopPlan(Mapper.Map<InputOpenShopPlan, Models.OpenShopPlan>(osp), modify);
        }
    }
}
