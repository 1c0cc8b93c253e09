// Stands in for MvcPager's ToPagedList extension methods (Webdiyer.WebControls.Mvc): one page of
// a query or sequence as a PagedList<T>; on an IQueryable the count and the page run in the
// database.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Webdiyer.WebControls.Mvc
{
    public static class PageLinqExtensions
    {
        /// <summary>
        /// 取查询的第 pageIndex 页（页码小于 1 时取第 1 页）；分页前查询须已排序
        /// </summary>
        public static PagedList<T> ToPagedList<T>(this IQueryable<T> allItems, int pageIndex, int pageSize)
        {
            pageIndex = Math.Max(pageIndex, 1);
            int totalItemCount = allItems.Count();
            var items = allItems.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            return new PagedList<T>(items, pageIndex, pageSize, totalItemCount);
        }

        /// <summary>
        /// 取序列的第 pageIndex 页（页码小于 1 时取第 1 页）
        /// </summary>
        public static PagedList<T> ToPagedList<T>(this IEnumerable<T> allItems, int pageIndex, int pageSize)
        {
            return new PagedList<T>(allItems, pageIndex, pageSize);
        }
    }
}
