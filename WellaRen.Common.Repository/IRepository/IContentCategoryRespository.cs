/*
 * Declares content category reads: child lists, a parent id, a single category and a subclass
 * count.
 */
using System.Collections.Generic;
using WellaRen.Common.Models;
using WellaRen.Common.Test;

namespace WellaRen.Common.IRepository
{
    /// <summary>
    /// Implemented by ContentCategoryRespository.
    /// </summary>
    public interface IContentCategoryRespository : IDependency
    {
        /// <summary>
        /// parentId defaults to null, so a call with no argument passes null.
        /// </summary>
        List<ContentCategory> GetContentCategories(int? parentId = null);
        /// <summary>
        /// The int? result lets the method return null.
        /// </summary>
        int? GetParentId(int id);
        ContentCategory GetCategory(int id);
        int GetSubclassCount(int parentId);
    }
}
