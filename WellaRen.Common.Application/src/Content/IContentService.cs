using WellaRen.Common.Application.Content.Dto;
using WellaRen.Common.Test;
using System;
using System.Collections.Generic;

namespace WellaRen.Common.Application.Content
{
    public interface IContentService : IDependency
    {
        /// <summary>
        /// 根据栏目分页查询文新闻公告
        /// </summary>
        /// <param name="categoryId">栏目Id</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页显示的记录数</param>
        /// <param name="count">表中记录总数</param>
        /// <returns>文章内容列表</returns>
        List<OutputContent> GetContentsByCategory(int categoryId, int pageIndex, int pageSize, out int count);
        /// <summary>
        /// Overload that pages across several categories together. count is the total over all of
        /// them.
        /// </summary>
        List<OutputContent> GetContentsByCategory(List<int> categoryId, int pageIndex, int pageSize, out int count);

        /// <summary>
        /// 根据栏目分页查询文新闻公告
        /// </summary>
        /// <param name="categoryId">栏目Id</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页显示的记录数</param>
        /// <param name="count">表中记录总数</param>
        /// <returns>文章内容列表</returns>
        List<OutputContent> GetContentsByCategoryBySortDesc(int categoryId, int pageIndex, int pageSize, out int count);

        /// <summary>
        /// 根据指定id查询文章信息
        /// </summary>
        /// <param name="id">文章编号</param>
        /// <returns>文章内容表</returns>
        OutputContent GetContentById(Guid id);

        /// <summary>
        /// 查询栏目文章（用于菜单显示）
        /// </summary>
        /// <param name="categoryId">栏目主键</param>
        /// <returns>文章内容表列表</returns>
        List<OutputContent> GetContentsByCategoryForMenu(int categoryId);
        /// <summary>
        /// Updates the total number counter of the article with this id.
        /// </summary>
        void UpdateTotalNum(Guid id);
        /// <summary>
        /// Same update, taking an article that is already loaded instead of an id.
        /// </summary>
        void UpdateTotalNum(OutputContent content);

        /// <summary>
        /// Gets the article before or after date in the same category. isAsc sets the direction.
        /// </summary>
        OutputContent GetContentPrevOrNext(bool isAsc, DateTime date, int categoryId);

        /// <summary>
        /// 根据栏目分页查询文章
        /// </summary>
        /// <param name="categoryId">栏目Id</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页显示的记录数</param>
        /// <param name="count">表中记录总数</param>
        /// <returns>文章列表</returns>
        List<OutputContent> GetContentsByCategoryByTotalNumDesc(int categoryId, int pageIndex, int pageSize, out int count);
    }
}
