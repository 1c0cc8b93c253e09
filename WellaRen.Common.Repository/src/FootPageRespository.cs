/*
 * Footer page queries: one returns every row with no ordering, the other returns the rows whose
 * FootSort equals the given id.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.Test;
using System.Collections.Generic;
using System.Linq;

namespace WellaRen.Common.Repository
{
    public class FootPageRespository : WellaRen.Common.RepositoryBase.Repository<FootPage>, IFootPageRespository, IDependency
    {
        /// <summary>
        /// 获取所有文章目录
        /// </summary>
        public List<FootPage> GetAllFootPage()
        {
            return GetQuery().ToList();
        }

        /// <summary>
        /// 按照分类排序
        /// </summary>
        public List<FootPage> GetAllFootPageBySort(int id)
        {
            // Despite the method name, this filters on FootSort rather than ordering by it.
            return GetList(m => m.FootSort == id).ToList(); 
        }
    }
}
