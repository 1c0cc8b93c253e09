/*
 * Manages the shops attached to a project. One method lists a project's BusinessShop rows, and the
 * other two hand whole lists to the inherited AddEntity and UpdateEntity for batch inserts and
 * edits, returning their success flag.
 */
using WellaRen.Common.Test;
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using System.Collections.Generic;
using System.Linq;

namespace WellaRen.Common.Repository
{
    public class BusinessShopRespository:Repository<BusinessShop>,IBusinessShopRespository,IDependency
    {
        /// <summary>
        /// 获得一个商家集合
        /// </summary>
        /// <param name="id">项目Id</param>
        /// <returns></returns>
        public List<BusinessShop> GetBusinessShopByProjectId(int id)
        {
            return GetList(m => m.ProjectId == id).ToList();
        }

        /// <summary>
        /// 新增商家
        /// </summary>
        /// <param name="bs">商家列表</param>
        /// <returns></returns>
        public bool InsertBusinessShop(List<BusinessShop> bs)
        {
            return AddEntity(bs);
        }

      /// <summary>
      /// 编辑商家
      /// </summary>
      /// <param name="bs">商家集合</param>
      /// <param name="modify">修改"Name", "Qualification"字段值集合 200723</param>
      /// <returns></returns>
        public bool UpdateBusinessShop(List<BusinessShop> bs,List<string> modify)
        {
            // A single list of property names is passed for the whole batch, together with the
            // shops.
            return UpdateEntity(bs, modify);
        }
    }
}
