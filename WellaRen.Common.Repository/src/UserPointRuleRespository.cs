/*
 * Looks up how many points a rule awards by taking the single rule whose PointEnum equals the
 * given value and returning its Point.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Models;
using WellaRen.Common.Test;
using System.Data.Entity;
using System.Linq.Expressions;

namespace WellaRen.Common.Repository
{
    /// <summary>
    /// 积分规则Respository
    /// </summary>
    public class UserPointRuleRespository : Repository<UserPointRule>,IUserPointRuleRespository, IDependency
    {

        #region 获取积分规则
        public int GetPointByRule(int ruleEnum)
        {
            return SingleOrDefault(p => p.PointEnum == ruleEnum).Point;
        }
        #endregion
    }
}
