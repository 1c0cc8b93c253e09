/*
 * Reads bonus detail rows that share a BonusNum. It returns them either all at once or one page at
 * a time, with a total count for the pager.
 */
namespace WellaRen.Common.Repository
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using WellaRen.Common.IRepository;
    using WellaRen.Common.Models;
    using WellaRen.Common.RepositoryBase;
    using WellaRen.Common.Test;

    ///<summary>
    ///分红记录界面的仓储层实现
    ///</summary>

    public class BonusDetailRegistration : Repository<BonusDetail>, IBonusDetailRepository, IDependency
    {
        /// <summary>
        /// 根据分红Id获取全部分红记录2016年6月23日
        /// </summary>
        /// <param name="id">分红Id</param>
        /// <returns></returns>
        public List<BonusDetail> GetBonusDetailByBonusNum(int id)
        {
            List<BonusDetail> result;
            result = this.GetList(m => m.BonusNum == id).ToList();
            return result;
        }

        /// <summary>
        /// 根据分红Id获取全部分红记录2016年6月23日
        /// </summary>
        /// <param name="id">分红Id</param>
        /// <returns></returns>
        public List<BonusDetail> GetBonusDetailByBonusNum(int id, int pageIndex, int pageSize, out int count)
        {
            List<BonusDetail> result;
            // The count runs as its own query before paging, so it covers every matching row and
            // not just the returned page.
            count = this.GetQuery().Where(m => m.BonusNum == id).Count();
            // Pages are 1-based. With pageIndex 2 and pageSize 10, the query skips 10 rows and
            // returns rows 11 to 20, ordered by Investment from highest to lowest.
            result = this.GetList(m => m.BonusNum == id).OrderByDescending(m => m.Investment).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            return result;
        }
    }
}
