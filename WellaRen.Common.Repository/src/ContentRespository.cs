/*
 * Article queries that, apart from the menu list, keep only rows with CheckStatus equal to 1 and
 * not marked deleted. Each paged method gets the total with Count and then fetches one page from
 * GetQuery using the identical filter. Pages are ordered by AddDate, Sort or TotalNum descending
 * and sliced by a one-based page index. Previous and next navigation compares add dates within one
 * category, and Update hands the field names on to the base UpdateEntity.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.Test;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WellaRen.Common.Repository
{
    /// <summary>
    /// 文章信息数据访问实现类
    /// </summary>
    public class ContentRespository : WellaRen.Common.RepositoryBase.Repository<Content>, IContentRespository, IDependency
    {
        /// <summary>
        /// 根据文章栏目查询文章信息
        /// </summary>
        /// <param name="categoryId">文章栏目ID</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="count">结果集数量</param>
        /// <returns>结果集合</returns>
        public List<Content> GetContentsByCategory(List<int> categoryId, int pageIndex, int pageSize, out int count)
        {
            // An empty categoryId list matches nothing, so count is 0 and the page is empty.
            count = Count(m => categoryId.Contains(m.ContentCategoryId) && m.CheckStatus == 1 && m.IsDeleted == false);
            return GetQuery().Where(m => categoryId.Contains(m.ContentCategoryId) && m.CheckStatus == 1 &&m.IsDeleted == false).OrderByDescending(n => n.AddDate).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }

        public List<Content> GetContentsByCategory(int categoryId, int pageIndex, int pageSize, out int count)
        {
            // A categoryId of zero or less drops the category filter and pages over every article
            // that passes the status and deleted checks.
            if (categoryId>0)
            {
                count = Count(m => m.ContentCategoryId == categoryId&& m.CheckStatus == 1 && m.IsDeleted == false);
                return GetQuery().Where(m => m.ContentCategoryId == categoryId&& m.CheckStatus == 1 && m.IsDeleted == false).OrderByDescending(n => n.AddDate).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            }
            else
            {
                count = Count(m => m.CheckStatus == 1 && m.IsDeleted == false);
                return GetQuery().Where(m => m.CheckStatus == 1 && m.IsDeleted == false).OrderByDescending(n => n.AddDate).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            }
        }

        public List<Content> GetContentsByCategoryBySortDesc(int categoryId, int pageIndex, int pageSize, out int count)
        {
            if(categoryId>0)
            {
                count = Count(m => m.ContentCategoryId == categoryId && m.CheckStatus == 1 && m.IsDeleted == false);
                return GetQuery().Where(m => m.ContentCategoryId == categoryId && m.CheckStatus == 1 && m.IsDeleted == false).OrderByDescending(n => n.Sort).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }
            else
            {
                count = Count(m=>m.CheckStatus==1&&m.IsDeleted==false);
                return GetQuery().Where(m=>m.CheckStatus==1&&m.IsDeleted==false).OrderByDescending(n => n.Sort).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            }
        }

        /// <summary>
        /// 根据栏目id查询文章信息
        /// </summary>
        /// <param name="categoryId">栏目id</param>
        /// <returns>文章集合</returns>
        public List<Content> GetContentsByCategoryForMenu(int categoryId)
        {
            // Unlike the other queries this ignores CheckStatus. After AsEnumerable the projection
            // runs in memory and returns new Content objects with only Id, Author,
            // ContentCategoryId and Title set.
            return GetQuery().Where(m => m.ContentCategoryId == categoryId&&m.IsDeleted==false)
                .OrderByDescending(N => N.Sort).AsEnumerable().Select(n => new Content { Id = n.Id, Author = n.Author, ContentCategoryId = n.ContentCategoryId, Title = n.Title }).ToList();
        }

        /// <summary>
        /// 根据 ID 获取文章信息
        /// </summary>
        /// <param name="id">文章信息主键</param>
        /// <returns>文章信息实体模型</returns>
        public Content GetContentById(Guid id)
        {
            // Returns null when the article is missing, has a CheckStatus other than 1, or is
            // marked deleted.
            return GetQuery().Where(n => n.Id == id && n.CheckStatus==1 && n.IsDeleted==false).SingleOrDefault();
        }

        /// <summary>
        /// 更新文章内容
        /// </summary>
        public void Update(Content content,List<string> fieldList)
        {
            UpdateEntity(content, fieldList);
        }

        /// <summary>
        /// 获取文章的上下下篇
        /// </summary>
        public Content GetContentPrevOrNext(bool isAsc,DateTime date,int categoryId)
        {
            // True finds the next article, the earliest AddDate strictly after date; false finds
            // the previous one, the latest AddDate strictly before it. With articles dated 1, 2
            // and 3 and date 2, true gives 3 and false gives 1; an article with exactly the same
            // date is skipped.
            if(isAsc==true)
            {
                return GetList(m => m.AddDate > date && m.CheckStatus == 1 && m.IsDeleted == false&&m.ContentCategoryId==categoryId).OrderBy(m => m.AddDate).ToList().FirstOrDefault();
            }
            else
            {
                return GetList(m => m.AddDate < date && m.CheckStatus == 1 && m.IsDeleted == false&&m.ContentCategoryId==categoryId).OrderByDescending(m => m.AddDate).ToList().FirstOrDefault();
            }
        }

        public List<Content> GetContentByTotalNumDesc(int categoryId, int pageIndex, int pageSize, out int count)
        {
            // This method has no branch for a categoryId of zero or less, so such a value is
            // matched literally against ContentCategoryId.
            count = Count(m => m.ContentCategoryId == categoryId && m.CheckStatus == 1 && m.IsDeleted == false);
            return GetQuery().Where(m => m.ContentCategoryId == categoryId && m.CheckStatus == 1 && m.IsDeleted == false).OrderByDescending(n => n.TotalNum).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }
    }
}
