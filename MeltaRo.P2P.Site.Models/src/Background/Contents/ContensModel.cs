/*
 * Defines the two form models of the content section, one for an article and one for an article
 * category. Each is posted when an item is added or edited.
 */
using System;

namespace MeltaRo.P2P.Site.Models.Background.Contents
{
    /// <summary>
    /// 文章的添加/编辑模型；按属性名映射到 Content，Id 为 Guid.Empty 时为新增
    /// </summary>
    public class ContensModel
    {
        /// <summary>
        /// The key is a Guid, while CategoryModel and the other models use int keys.
        /// </summary>
        public Guid Id { get; set; }
        public string Title { get; set; }
        public string Author { get; set; }
        public string ContentInfo { get; set; }
        public int ContentCategoryId { get; set; }
        public int Sort { get; set; }
        public string Img { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// Terminal is an int code whose values this type does not define.
        /// </summary>
        public int Terminal { get; set; }
        public string KeyWords { get; set; }
        public string Description { get; set; }
        public string SeoTitle { get; set; }
        public int Status { get; set; }
        public bool IsDeleted { get; set; }
    }

    /// <summary>
    /// 文章分类的添加/编辑/查询模型；ParentId 为 null 查全部，0 查顶级分类
    /// </summary>
    public class CategoryModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Nullable, so a query form can leave the parent unset.
        /// </summary>
        public int? ParentId { get; set; }
        public string Icon { get; set; }
        public int Sort { get; set; }
        public int Status { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Only CategoryModel carries the requesting IP; ContensModel has no Ip field.
        /// </summary>
        public string Ip { get; set; }
    }
}
