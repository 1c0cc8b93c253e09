/*
 * Declares OpenShopPlan access by project id: read one plan, insert, and update with a list of
 * strings named modify, each write returning bool.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by OpenShopPlanRepository.
    /// </summary>
    public interface IOpenShopPlanRepository : IDependency
    {
        OpenShopPlan GetOpenShopPlanByProjectId(int id);
        bool InsertOpenShopPlan(OpenShopPlan osp);
        bool UpdateOpenShopPlan(OpenShopPlan osp, List<string> modify);
    }
}
