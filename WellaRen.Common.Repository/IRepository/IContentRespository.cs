/*
 * Declares Content reads and one update. Articles are keyed by Guid, while categories use int ids;
 * most list reads are paged with an out count.
 */
using System;
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// 文章信息数据访问实现类(ContentRespository)
    /// </summary>
    public interface IContentRespository : IDependency
    {
        /// <summary>
        /// Overload taking a list of category ids instead of a single one.
        /// </summary>
        List<Content> GetContentsByCategory(List<int> categoryId, int pageIndex, int pageSize, out int count);
        List<Content> GetContentsByCategory(int categoryId, int pageIndex, int pageSize, out int count);
        List<Content> GetContentsByCategoryBySortDesc(int categoryId, int pageIndex, int pageSize, out int count);
        List<Content> GetContentsByCategoryForMenu(int categoryId);
        Content GetContentById(Guid id);
        /// <summary>
        /// Returns void, unlike the bool-returning update methods elsewhere.
        /// </summary>
        void Update(Content content,List<string> fieldList);
        /// <summary>
        /// Takes a direction flag, a date and a category id, and returns a single Content.
        /// </summary>
        Content GetContentPrevOrNext(bool isAsc,DateTime date,int categoryId);
        List<Content> GetContentByTotalNumDesc(int categoryId, int pageIndex, int pageSize, out int count);
    }
}
