/*
 * Serves articles from the content repository as OutputContent. It offers paged lists by one
 * category or several, ordered by sort or by view count, plus menu lists, one article by Guid, and
 * the article before or after a date. It also keeps the view counter TotalNum: both UpdateTotalNum
 * overloads add one and call the repository's Update with a property list naming only TotalNum.
 * Each method registers the AutoMapper map it needs on the static Mapper just before mapping. Only
 * UpdateTotalNum(OutputContent) maps in the reverse direction, from DTO to model.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using WellaRen.Common.Application.Content.Dto;
using WellaRen.Common.IRepository;

namespace WellaRen.Common.Application.Content
{
    /// <summary>
    /// 文章：仓储返回的 Models.Content 映射为 OutputContent；浏览次数（TotalNum）在此加一后只写回该列。
    /// </summary>
    public class ContentService : IContentService
    {
        private IContentRespository _content;

        public ContentService(IContentRespository content)
        {
            this._content = content;
        }

        public List<OutputContent> GetContentsByCategory(int categoryId, int pageIndex, int pageSize, out int count)
        {
            Mapper.CreateMap<Models.Content, OutputContent>();
            return _content.GetContentsByCategory(categoryId, pageIndex, pageSize, out count).Select(Mapper.Map<Models.Content, OutputContent>).ToList();
        }

        /// <summary>
        /// Overload taking several category ids; the list is forwarded as is, and count is set by
        /// the repository.
        /// </summary>
        public List<OutputContent> GetContentsByCategory(List<int> categoryId, int pageIndex, int pageSize, out int count)
        {
            Mapper.CreateMap<Models.Content, OutputContent>();
            return _content.GetContentsByCategory(categoryId, pageIndex, pageSize, out count).Select(Mapper.Map<Models.Content, OutputContent>).ToList();
        }

        public List<OutputContent> GetContentsByCategoryBySortDesc(int categoryId, int pageIndex, int pageSize, out int count)
        {
            Mapper.CreateMap<Models.Content, OutputContent>();
            return _content.GetContentsByCategoryBySortDesc(categoryId, pageIndex, pageSize, out count).Select(Mapper.Map<Models.Content, OutputContent>).ToList();
        }

        public OutputContent GetContentById(Guid id)
        {
            Mapper.CreateMap<Models.Content, OutputContent>();
            return Mapper.Map<Models.Content, OutputContent>(_content.GetContentById(id));
        }

        public List<OutputContent> GetContentsByCategoryForMenu(int categoryId)
        {
            Mapper.CreateMap<Models.Content, OutputContent>();
            return _content.GetContentsByCategoryForMenu(categoryId).Select(Mapper.Map<Models.Content, OutputContent>).ToList();
        }

        /// <summary>
        /// Reads the published article and writes back TotalNum + 1; an unknown id changes nothing.
        /// </summary>
        public void UpdateTotalNum(Guid id)
        {
            Models.Content content = _content.GetContentById(id);
            if (content != null)
            {
                // Example: a stored TotalNum of 41 is written back as 42, and since the property
                // list names only TotalNum, the other fields of the loaded model are not named for
                // the update.
                content.TotalNum = content.TotalNum + 1;
                _content.Update(content, new List<string> { "TotalNum" });
            }
        }

        /// <summary>
        /// Writes back the loaded article's TotalNum + 1 (the count it was read with) and keeps the
        /// new count in content.
        /// </summary>
        public void UpdateTotalNum(OutputContent content)
        {
            // The increment is made on the caller's own object before mapping, so afterwards the
            // caller sees, for example, 7 raised to 8, even if the Update call then throws.
            content.TotalNum = content.TotalNum + 1;
            Mapper.CreateMap<OutputContent, Models.Content>();
            // Every DTO field is copied onto the new model, yet only TotalNum is named for the
            // update.
            _content.Update(Mapper.Map<OutputContent, Models.Content>(content), new List<string> { "TotalNum" });
        }

        public OutputContent GetContentPrevOrNext(bool isAsc, DateTime date, int categoryId)
        {
            Mapper.CreateMap<Models.Content, OutputContent>();
            // isAsc, date and categoryId are forwarded unchanged; the repository picks the single
            // neighbouring article, and the result is mapped as one object.
            return Mapper.Map<Models.Content, OutputContent>(_content.GetContentPrevOrNext(isAsc, date, categoryId));
        }

        /// <summary>
        /// 栏目内文章按浏览次数从多到少分页（仓储的 GetContentByTotalNumDesc）。
        /// </summary>
        public List<OutputContent> GetContentsByCategoryByTotalNumDesc(int categoryId, int pageIndex, int pageSize, out int count)
        {
            Mapper.CreateMap<Models.Content, OutputContent>();
            return _content.GetContentByTotalNumDesc(categoryId, pageIndex, pageSize, out count).Select(Mapper.Map<Models.Content, OutputContent>).ToList();
        }
    }
}
