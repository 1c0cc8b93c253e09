/*
 * Returns one page of sales records for a project, newest first, together with the total number of
 * matching records. The optional start and end strings choose the date filter. If only one is
 * given, records on that calendar day match. If both are given, a timestamp range is used. If
 * neither is given, all of the project's records match. The total comes from a separate count
 * query with the same filter, run before paging.
 */
using WellaRen.Common.IRepository;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using WellaRen.Common.Test;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;

namespace WellaRen.Common.Repository
{

    /// <summary>
    /// 下单Respository
    /// </summary>
    public class SalesRespository : Repository<Sales>, ISalesRespository, IDependency
    {
        /// <summary>
        /// 根据项目id查询下单记录
        /// </summary>
        /// <param name="pid">项目id</param>
        /// <param name="pageIndex">开始索引</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="count">总行数</param>
        /// <returns>下单记录</returns>
        public List<Sales> GetSaleListById(int pid, int pageIndex, int pageSize, string startTime, string endTime, out int count)
        {
            List<Sales> searchList = new List<Sales>();

            // Exactly one bound being present is handled by the first two branches. DateTime.Parse
            // throws on text it cannot read, so callers must pass parseable dates or leave them
            // empty.
            if (!string.IsNullOrEmpty(startTime) && string.IsNullOrEmpty(endTime))
            {
                DateTime dt1 = DateTime.Parse(startTime);
                // DiffDays equal to zero matches records on the same calendar day as the given
                // date whatever their time, so "2024-05-01" selects every sale on that day.
                count = GetQuery().Where(m => EntityFunctions.DiffDays(m.Date, dt1) == 0 && m.ProjectId == pid).Count();
                // Paging is 1-based: pageIndex 3 with pageSize 10 skips 20 rows and takes up to
                // 10. A pageIndex of 0 would give a negative skip.
                searchList = GetList(m => EntityFunctions.DiffDays(m.Date,dt1) == 0 && m.ProjectId == pid).OrderByDescending(m => m.Date).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            }
            else if (!string.IsNullOrEmpty(endTime) && string.IsNullOrEmpty(startTime))
            {
                DateTime dt2 = DateTime.Parse(endTime);
                count = GetQuery().Where(m => EntityFunctions.DiffDays(m.Date, dt2) == 0 && m.ProjectId == pid).Count();
                searchList = GetList(m => EntityFunctions.DiffDays(m.Date, dt2) == 0 && m.ProjectId == pid).OrderByDescending(m => m.Date).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            }
            else if (!string.IsNullOrEmpty(startTime) || !string.IsNullOrEmpty(endTime))
            {
                DateTime dt1 = DateTime.Parse(startTime);
                DateTime dt2 = DateTime.Parse(endTime);
                // An end value with no time part, such as "2024-05-31", has a zero TimeOfDay. The
                // filter then uses the exclusive bound dt2Next, the next midnight, instead of dt2.
                bool endIsDate = dt2.TimeOfDay == TimeSpan.Zero;
                DateTime dt2Next = dt2.AddDays(1);
                // Both bounds are inclusive and compare full timestamps; an end date without a
                // time covers the whole of that day.
                count = GetQuery().Where(m => m.Date >= dt1 && ((endIsDate && m.Date < dt2Next) || (!endIsDate && m.Date <= dt2)) && m.ProjectId == pid).Count();
                searchList = GetList(m => m.Date >= dt1 && ((endIsDate && m.Date < dt2Next) || (!endIsDate && m.Date <= dt2)) && m.ProjectId == pid)
                    .OrderByDescending(m => m.Date).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            }
            else
            {
                // With no dates, the count covers every sale of the project, so it can exceed the
                // number of rows in the returned page.
                count = GetQuery().Where(m => m.ProjectId == pid).Count();                               
                searchList = GetList(m => m.ProjectId == pid).OrderByDescending(m => m.Date).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
                
            }

            return searchList;
        }

    }

}
