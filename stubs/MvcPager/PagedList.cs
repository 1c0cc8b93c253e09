// Stands in for Webdiyer.WebControls.Mvc.PagedList<T> of MvcPager (the paging list the admin
// services return): a List<T> holding one page plus the paging figures.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Webdiyer.WebControls.Mvc
{
    /// <summary>
    /// 分页数据：当前页的数据项与页码、页大小、总数
    /// </summary>
    public class PagedList<T> : List<T>
    {
        /// <summary>
        /// 从全部数据中取出第 pageIndex 页（页码从 1 开始）
        /// </summary>
        public PagedList(IEnumerable<T> allItems, int pageIndex, int pageSize)
        {
            var items = allItems as ICollection<T> ?? allItems.ToList();
            pageIndex = Math.Max(pageIndex, 1);
            AddRange(items.Skip((pageIndex - 1) * pageSize).Take(pageSize));
            TotalItemCount = items.Count;
            CurrentPageIndex = pageIndex;
            PageSize = pageSize;
        }

        /// <summary>
        /// 已分好页的当前页数据与总数
        /// </summary>
        public PagedList(IEnumerable<T> currentPageItems, int pageIndex, int pageSize, int totalItemCount)
        {
            AddRange(currentPageItems);
            TotalItemCount = totalItemCount;
            CurrentPageIndex = pageIndex;
            PageSize = pageSize;
        }

        /// <summary>
        /// 当前页码（从 1 开始）
        /// </summary>
        public int CurrentPageIndex { get; set; }

        /// <summary>
        /// 每页数据项数
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 数据项总数
        /// </summary>
        public int TotalItemCount { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        public int TotalPageCount
        {
            get { return PageSize <= 0 ? 0 : (TotalItemCount + PageSize - 1) / PageSize; }
        }
    }
}
