/*
 * Reads ContentCategory rows that form a tree through ParentId, where a null ParentId marks a
 * top-level category. Callers can list one level of children ordered by Sort, look up a single
 * category or its parent id, and count a category's children.
 */
using WellaRen.Common.Test;
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WellaRen.Common.Repository
{
    public class ContentCategoryRespository:Repository<ContentCategory>,IContentCategoryRespository,IDependency
    {
        /// <summary>
        /// 根据父级ID集合
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public List<ContentCategory> GetContentCategories(int? parentId = null)
        {
            // With no parentId, the top-level categories are returned. Either branch drops rows
            // flagged IsDeleted and sorts by Sort in ascending order.
            if (parentId == null)
            {
                return GetQuery().Where(m => m.ParentId == null&&m.IsDeleted==false).OrderBy(n => n.Sort).ToList();
            }
            return GetQuery().Where(m => m.ParentId == parentId&&m.IsDeleted==false).OrderBy(n => n.Sort).ToList();
        }

        public int? GetParentId(int id)
        {
            var parentId = SingleOrDefault(N => N.Id == id);
            // Null is returned both when no category has this id and when the category is
            // top-level, so the result alone does not tell the two cases apart.
            if (parentId!=null)
            {
                return parentId.ParentId;
            }
            return null;
        }

        public ContentCategory GetCategory(int id)
        {
            var category = SingleOrDefault(N => N.Id == id);
            return category;
        }

        /// <summary>
        /// 分类下的子分类总数
        /// </summary>
        /// <param name="parentId">父级ID</param>
        /// <returns></returns>
        public int GetSubclassCount(int parentId)
        {
            // Unlike GetContentCategories, this count has no IsDeleted filter, so children marked
            // deleted are included.
            int count = GetQuery().Count(i => i.ParentId == parentId);
            return count;
        }
    }
}
