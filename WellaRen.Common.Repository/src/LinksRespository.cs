/*
 * Repository for links that tells two kinds apart by the Type column: Type 1 rows are returned as
 * friend links and Type 2 rows as partners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;

namespace WellaRen.Common.Repository
{
    public class LinksRespository : Repository<Links>, ILinksRespository, IDependency
    {

        /// <summary>
        /// 获取友情链接
        /// </summary>
        /// <returns></returns>
        public List<Links> GetFriendLinks()
        {
            var all = GetList(m => m.Type == 1).ToList();
            return all;
        }

        /// <summary>
        /// 获取合作伙伴
        /// </summary>
        /// <returns></returns>
        public List<Links> GetPartners()
        {
            var all = GetList(m => m.Type == 2).ToList();
            return all;
        }

        public Links GetPartnersById(int id)
        {
            // Because of the Type 2 condition, an id that belongs to a friend link finds no match
            // here, even though the row exists.
            var all = SingleOrDefault(m => m.Type == 2 && m.Id == id);
            return all;
        }
    }
}
