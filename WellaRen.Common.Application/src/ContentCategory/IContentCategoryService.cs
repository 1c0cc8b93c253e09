/*
 * Declares category tree navigation: child categories by nullable parent id, a category's parent
 * id, one category by id, and a child count.
 */
using WellaRen.Common.Application.ContentCategory.Dto;
using WellaRen.Common.Test;
using System.Collections.Generic;

namespace WellaRen.Common.Application.ContentCategory
{
    public interface IContentCategoryService : IDependency
    {
        //根据父栏目Id获取子栏目
        List<OutputContentCategory> GetContentCategories(int? parentId);
        /// <summary>
        /// Returns int?, so callers must handle a null parent id.
        /// </summary>
        int? GetParentId(int id);
        OutputContentCategory GetCategory(int id);

        /// <summary>
        /// 判断某一栏目下是否存在子栏目
        /// </summary>
        /// <param name="parentId">父栏目Id</param>
        /// <returns>子栏目个数</returns>
        int GetSubclassCount(int parentId);
    }
}
