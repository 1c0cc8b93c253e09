/*
 * Declares a plan keyed by project id, with read, insert and update operations. Update takes the
 * input together with a string list named modify.
 */
using WellaRen.Common.Application.OpenShopPlan.Dto;
using System.Collections.Generic;

namespace WellaRen.Common.Application.OpenShopPlan
{
   public interface IOpenShopPlanService : WellaRen.Common.Test.IDependency
    {
        OutputOpenShopPlan GetOpenShopPlanByProjectId(int id);
        bool InsertOpenShopPlan(InputOpenShopPlan osp);
        bool UpdateOpenShopPlan(InputOpenShopPlan osp, List<string> modify);
    }
}
