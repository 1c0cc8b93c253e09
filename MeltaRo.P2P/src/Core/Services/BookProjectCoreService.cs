/*
 * Queries and inserts book-project subscription records through a repository that MEF fills via
 * [Import], wrapping each outcome in an OperationResult. Every query starts from the BookProject
 * property, which exposes the repository's entity set, and filters on the IsBook flag plus,
 * depending on the overload, a project id or user id. The list overloads sort oldest AddTime
 * first, the paged ones return a single page newest first, and the user-id lookups leave order
 * unspecified. Most methods catch exceptions, log them at debug level and return an Error result,
 * while the user-id lookups let exceptions propagate and report an empty match as Error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Component;
using System.ComponentModel.Composition;
using MeltaRo.P2P.Data.IServices.Zc;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.Services
{
    public abstract class BookProjectCoreService : CoreServiceBase, IBookProjectCoreService
    {
        /// <summary>
        /// Left unset until MEF composes the instance, so every member below depends on composition
        /// having run first.
        /// </summary>
        [Import]
        protected IBookProjectRepository BookProjectRepository { get; set; }

        /// <summary>
        /// 获取订阅项目实体集合
        /// </summary>
        public IQueryable<BookProject> BookProject
        {
            get
            {
                // Returns the repository's queryable itself, so each caller's Where and OrderBy
                // compose onto it and nothing runs until ToList or ToPagedList.
                return BookProjectRepository.Entities;
            }
        }

        /// <summary>
        /// 获取所有订阅成功的项目
        /// </summary>
        public virtual OperationResult GetUserBookProject(bool isBook = false)
        {
            try
            {
                // isBook defaults to false, so a bare call returns the records whose IsBook is
                // false, oldest first.
                List<BookProject> pList = BookProject.Where(b => b.IsBook == isBook).OrderBy(b => b.AddTime).ToList();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), pList);
            }
            catch (Exception ee)
            {
                Logger.Debug("GetUserBookProject:" + ee.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        /// <summary>
        /// A call such as GetUserBookProject(5) binds here with isBook false, narrowing the list to
        /// project 5.
        /// </summary>
        public virtual OperationResult GetUserBookProject(int pid, bool isBook = false)
        {
            try
            {
                List<BookProject> pList = BookProject.Where(b => b.ProjectId == pid && b.IsBook == isBook).OrderBy(b => b.AddTime).ToList();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), pList);
            }
            catch (Exception ee)
            {
                Logger.Debug("GetUserBookProject:" + ee.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        /// <summary>
        /// This overload has no isBook parameter and always selects IsBook == false;
        /// GetUserBookProject(5, 10) binds here because 10 cannot convert to bool.
        /// </summary>
        public virtual OperationResult GetUserBookProject(int pageIndex, int pagesize)
        {
            try
            {
                // Newest entries come first, and only the requested page is kept in the returned
                // list.
                List<BookProject> pList = BookProject.Where(m => m.IsBook == false).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                return new OperationResult(OperationResultType.Success, "查询成功", pList);
            }
            catch (Exception ee)
            {
                Logger.Debug("GetUserBookProject" + ee.ToString());
            }
            return new OperationResult(OperationResultType.Error, "未查询到结果");
        }

        /// <summary>
        /// GetUserBookProjectById
        /// </summary>
        public virtual OperationResult GetUserBookProjectById(int userId, int pageIndex, int pagesize, bool isBook = false)
        {
            try
            {
                // Same paging and newest-first order as above, restricted to one user and to the
                // given IsBook value.
                List<BookProject> pList = BookProject.Where(m => m.IsBook == isBook && m.UserId == userId).OrderByDescending(s => s.AddTime).ToPagedList(pageIndex, pagesize);
                return new OperationResult(OperationResultType.Success, "查询成功", pList);
            }
            catch (Exception ee)
            {
                Logger.Debug("GetUserBookProjectById" + ee.ToString());
            }
            return new OperationResult(OperationResultType.Error, "未查询到结果");
        }

        /// <summary>
        /// 根据用户Id 查询用户订阅
        /// </summary>
        public virtual OperationResult GetBookProjectByUserId(int userId, bool isbook = false)
        {
            // No try block here, so a query failure reaches the caller instead of becoming an
            // Error result.
            var pList = BookProject.Where(m => m.UserId == userId && m.IsBook == isbook).ToList();

            // An empty match returns Error with no data, the same result type as a failure would
            // give.
            if (pList.Count() > 0)
            {
                return new OperationResult(OperationResultType.Success, "操作成功", pList);
            }
            return new OperationResult(OperationResultType.Error, "操作失败");
        }

        /// <summary>
        /// 根据用户ID集合查询
        /// </summary>
        public virtual OperationResult GetBookProjectByUserId(List<int> userIdList, bool isbook=false)
        {
            // userIdList is used inside the query expression, and each UserId is cast to int
            // before the membership test.
            var pList = BookProject.Where(m =>userIdList.Contains((int)m.UserId) && m.IsBook == isbook).ToList();

            if (pList.Count() > 0)
            {
                return new OperationResult(OperationResultType.Success, "操作成功", pList);
            }
            return new OperationResult(OperationResultType.Error, "操作失败");
        }

        public virtual OperationResult InsertBookProject(BookProject bookProject)
        {
            try
            {
                // The true argument is passed through as given; only a count above zero is treated
                // as success, and zero or less falls through to the Error result.
                int result = this.BookProjectRepository.Insert(bookProject, true);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ee)
            {
                Logger.Debug("InsertBookProject" + ee.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
    }
}
