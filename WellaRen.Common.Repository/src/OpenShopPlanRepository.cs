/*
 * Reads, inserts and partially updates OpenShopPlan rows by forwarding each call to one inherited
 * Repository helper, so the rules for matching and saving live in the base class.
 */
using System.Collections.Generic;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    public class OpenShopPlanRepository : Repository<OpenShopPlan>, IOpenShopPlanRepository, IDependency
    {
        /// <summary>
        /// Matches on ProjectId, not on the plan's own key, and returns whatever the base
        /// FirstOrDefault picks for that project.
        /// </summary>
        public OpenShopPlan GetOpenShopPlanByProjectId(int id)
        {
            return FirstOrDefault(m => m.ProjectId == id);
        }


        public bool InsertOpenShopPlan(OpenShopPlan osp)
        {
            return AddEntity(osp);
        }

        /// <summary>
        /// Passes the entity and the modify list of names unchanged to UpdateEntity and returns its
        /// success flag.
        /// </summary>
        public bool UpdateOpenShopPlan(OpenShopPlan osp, List<string> modify)
        {
            return UpdateEntity(osp, modify);
        }
    }
}
