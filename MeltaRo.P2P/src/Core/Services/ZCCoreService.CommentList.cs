/*
 * Returns one page of project comments for an administrative list, newest comment first, wrapped
 * in an OperationResult. Each comment is joined to its project and to the user who posted it, so
 * the page carries the project name and the poster's nickname. A status of -2 lists comments of
 * every status, and any other value lists only comments with that exact status. An empty or null
 * name matches all projects; otherwise only projects whose name contains it are kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Data.IServices;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.Model;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Common;

namespace MeltaRo.P2P.Core.Services
{

    public abstract partial class ZCCoreService : CoreServiceBase, IZCCoreService
    {



        #region 项目评论管理
        /// <summary>
        /// 项目评论列表
        /// </summary>
        public OperationResult GetProjectCommentList(int pageIndex, int pageSize, string name, int status)
        {
            // Any exception from building or running the query is caught below, so callers always
            // get an OperationResult instead of an exception.
            try
            {

                // Holds the flattened ProjectComment objects for the current page only; both
                // branches fill it before wrapping it in a PagedList.
                List<ProjectComment> list = new List<ProjectComment>();
                Webdiyer.WebControls.Mvc.PagedList<ProjectComment> pageList = null;
                // -2 skips the status filter entirely; any other value, including other negatives,
                // is compared directly against p.status.
                if (status == -2)
                {
                    // Both joins are inner joins, so a comment whose project or poster row is
                    // missing is left out of the page and out of the total count.
                    var joinQuery = (from p in ProjectComment
                                     join zc in ZCProjects on p.ProjectId equals zc.Id
                                     where string.IsNullOrEmpty(name) || zc.ProjectName.Contains(name)
                                     join m in Users on p.FromUserId equals m.Id
                                     select new
                                     {
                                         p.Id,
                                         p.AddTime,
                                         p.CommentContent,
                                         p.CommentReferenceId,
                                         p.CommentTime,
                                         p.ProjectId,
                                         zc.ProjectName,
                                         p.status,
                                         FromUserNickName = m.NickName
                                     }).OrderByDescending(s => s.CommentTime).ToPagedList(pageIndex, pageSize);
                    // The anonymous projection is copied into ProjectComment instances so the page
                    // has a named element type that carries ProjectName and FromUserNickName.
                    foreach (var item in joinQuery)
                    {
                        list.Add(new ProjectComment()
                        {
                            Id = item.Id,
                            AddTime = item.AddTime,
                            CommentContent = item.CommentContent,
                            CommentReferenceId = item.CommentReferenceId,
                            CommentTime = item.CommentTime,
                            ProjectId = item.ProjectId,
                            ProjectName = item.ProjectName,
                            status = item.status,
                            FromUserNickName = item.FromUserNickName
                        });
                    }
                    // Rebuilds the page around the copied list while keeping the page index, page
                    // size and total item count from the paged query, so paging controls still see
                    // the full result size.
                    pageList = new Webdiyer.WebControls.Mvc.PagedList<ProjectComment>(list, pageIndex, pageSize, joinQuery.TotalItemCount);
                }
                else
                {
                    // Same query as the unfiltered branch plus the exact status match, applied
                    // before the name filter and the user join.
                    var joinQuery = (from p in ProjectComment
                                     join zc in ZCProjects on p.ProjectId equals zc.Id
                                     where p.status == status
                                     where string.IsNullOrEmpty(name) || zc.ProjectName.Contains(name)
                                     join m in Users on p.FromUserId equals m.Id
                                     select new
                                     {
                                         p.Id,
                                         p.AddTime,
                                         p.CommentContent,
                                         p.CommentReferenceId,
                                         p.CommentTime,
                                         p.ProjectId,
                                         zc.ProjectName,
                                         p.status,
                                         FromUserNickName = m.NickName
                                     }).OrderByDescending(s => s.CommentTime).ToPagedList(pageIndex, pageSize);
                    // Copies the page rows the same way as the unfiltered branch, so both branches
                    // return identically shaped items.
                    foreach (var item in joinQuery)
                    {
                        list.Add(new ProjectComment()
                        {
                            Id = item.Id,
                            AddTime = item.AddTime,
                            CommentContent = item.CommentContent,
                            CommentReferenceId = item.CommentReferenceId,
                            CommentTime = item.CommentTime,
                            ProjectId = item.ProjectId,
                            ProjectName = item.ProjectName,
                            status = item.status,
                            FromUserNickName = item.FromUserNickName
                        });
                    }
                    pageList = new Webdiyer.WebControls.Mvc.PagedList<ProjectComment>(list, pageIndex, pageSize, joinQuery.TotalItemCount);
                }
                // On success the paged list is the result's data payload.
                OperationResult op = new OperationResult(OperationResultType.Success, "查询成功", pageList);
                return op;

            }
            catch (Exception ex)
            {
                // The full exception text is logged only at debug level, and the caller receives a
                // generic failure message with no data.
                Logger.Debug("GetProjectCommentList:" + ex.ToString());
                OperationResult op = new OperationResult(OperationResultType.Error, "查询失败!!");
                return op;
            }
        }

        #endregion

    }



}
