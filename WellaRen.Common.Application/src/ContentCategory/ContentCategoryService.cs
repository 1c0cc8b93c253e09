/*
 * Exposes content categories from the category repository, mapping each Models.ContentCategory to
 * OutputContentCategory with the static AutoMapper API. Parent ids and subcategory counts pass
 * through unchanged. Each mapping method registers its map on Mapper just before mapping, so
 * callers need no setup call first.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.ContentCategory.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.ContentCategory
{
    /// <summary>
    /// 栏目：仓储返回的 Models.ContentCategory 映射为 OutputContentCategory。
    /// </summary>
    public class ContentCategoryService : IContentCategoryService
    {
        private IContentCategoryRespository _category;

        public ContentCategoryService(IContentCategoryRespository category)
        {
            this._category = category;
        }

        /// <summary>
        /// Select maps each model through the Map method group, and ToList runs it once so the list
        /// is complete on return. A null parentId goes to the repository as given.
        /// </summary>
        public List<OutputContentCategory> GetContentCategories(int? parentId)
        {
            Mapper.CreateMap<Models.ContentCategory, OutputContentCategory>();
            return _category.GetContentCategories(parentId).Select(Mapper.Map<Models.ContentCategory, OutputContentCategory>).ToList();
        }

        public int? GetParentId(int id)
        {
            return _category.GetParentId(id);
        }

        public OutputContentCategory GetCategory(int id)
        {
            Mapper.CreateMap<Models.ContentCategory, OutputContentCategory>();
            return Mapper.Map<Models.ContentCategory, OutputContentCategory>(_category.GetCategory(id));
        }

        public int GetSubclassCount(int parentId)
        {
            return _category.GetSubclassCount(parentId);
        }
    }
}
