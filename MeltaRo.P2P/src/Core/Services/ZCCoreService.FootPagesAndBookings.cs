/*
 * Implements service operations for FootPage records, SetIndexBaseNumber records, ZCProjects
 * review and BookProject records. Each operation goes to a repository or a queryable set and wraps
 * the outcome in an OperationResult. List methods filter, sort newest first and page through
 * ToPagedList. Lookups by key return NoResult when nothing is found, and writes turn a positive
 * repository count into Success and anything else into Error. Several methods catch exceptions,
 * log them with Logger.Debug and return Error or NoResult, while others let exceptions reach the
 * caller.
 */
namespace MeltaRo.P2P.Core.Services
{
    #region 引用命名空间
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Component;
    using Data.IServices;
    using Data.IServices.Admins;
    using Data.IServices.Deposits;
    using Data.IServices.Explore;
    using Data.IServices.Health;
    using Data.IServices.Logs;
    using Data.IServices.News;
    using Data.IServices.NewsClass;
    using Data.IServices.P2pPlatformContact;
    using Data.IServices.P2PPlatformInfo;
    using Data.IServices.P2PService;
    using Data.IServices.P2pTeam;
    using Data.IServices.Products;
    using Data.IServices.Users;
    using MeltaRo.P2P.Core.IServices;
    using MeltaRo.P2P.Data.Model.Deposits;
    using MeltaRo.P2P.Data.Model;
    using MeltaRo.P2P.Data.Model.Explore;
    using System.ComponentModel.Composition;
    using MeltaRo.P2P.Common;
    using MeltaRo.P2P.Common.Extensions;
    using Webdiyer.WebControls.Mvc;
    using System.Linq.Expressions;
    using MeltaRo.P2P.Data.IServices.Zc;
    using MeltaRo.P2P.Data.Model.Zc;
    using MeltaRo.P2P.Data.Model.Admins;
    using MeltaRo.P2P.Data.Model.Deposits;
    using MeltaRo.P2P.Data.Model.Commons;
    using MeltaRo.P2P.Data.Model.FrontCommon;
    using MeltaRo.P2P.Data.Model.News;
    #endregion

    public abstract partial class ZCCoreService : CoreServiceBase, ICoreServiceBase, IZCCoreService
    {
        #region 公告管理
        /// <summary>
        /// The id argument is passed to ToPagedList as the page index and size as the page size. A
        /// null or empty name selects every row with a positive Id, newest Id first. Any other name
        /// keeps rows whose FootName contains it and sorts by AddTime instead. For example, name
        /// "help" matches "help center" and "get help".
        /// </summary>
        public virtual OperationResult GetFootPageList(int id, int size, string name)
        {
            try
            {
                List<FootPage> list = new List<FootPage>();
                if (string.IsNullOrEmpty(name))
                {
                    list = FootPage.Where(s => s.Id > 0).OrderByDescending(a => a.Id).ToPagedList(id, size);
                }
                else
                {
                    list = FootPage.Where(s => s.FootName.Contains(name)).OrderByDescending(a => a.AddTime).ToPagedList(id, size);
                }
                return new OperationResult(OperationResultType.Success, "ok", list);
            }
            catch (Exception ex)
            {
                // Any failure in querying or paging is logged here, and the method then falls
                // through to the Error result below with null data.
                Logger.Debug("GetFootPageList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error", null);
        }

        /// <summary>
        /// The repository returns the number of rows removed. A count of zero, for example when
        /// none of the ids exists, yields Error just as an exception does.
        /// </summary>
        public virtual OperationResult DeleteFootPageList(List<int> ids)
        {
            try
            {
                int result = FootPageRepository.Delete(ids);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, "删除成功", result);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("DeleteFootPageList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "删除失败", null);
        }



        public virtual OperationResult DeleteFootPage(int id)
        {
            try
            {
                // The record is loaded first because this repository Delete takes the entity, not
                // the key. If the lookup or the delete throws, the catch below turns it into an
                // Error result.
                FootPage model = FootPageRepository.GetByKey(id);
                int result = FootPageRepository.Delete(model);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, "删除成功", result);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("DeleteFootPage:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "删除失败", null);
        }

        /// <summary>
        /// Both a missing key and a thrown exception end in the same NoResult result, so callers
        /// cannot tell the two apart from the result type.
        /// </summary>
        public virtual OperationResult GetFootPageById(int key)
        {
            try
            {
                FootPage model = FootPageRepository.GetByKey(key);
                if (model != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), model);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetFootPageById:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoResult, OperationResultType.NoResult.ToDescription());
        }

        /// <summary>
        /// There is no try block here, so exceptions from the repository reach the caller. Only the
        /// count decides Success or Error, and no data is attached.
        /// </summary>
        public virtual OperationResult InsertFootPage(FootPage model)
        {
            int result = FootPageRepository.Insert(model);
            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// Like the insert, this passes exceptions to the caller and maps a zero count to Error.
        /// </summary>
        public virtual OperationResult UpdateFootPage(FootPage model)
        {
            int result = FootPageRepository.Update(model);
            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        #endregion


        #region 验证管理员是否存在
        public virtual OperationResult CheckAdminName(string name)
        {
            // The name must match exactly and only the first hit is returned. The result is
            // always Success; the data is null when no admin matches, so callers must test the
            // data rather than the result type.
            var admin = Admins.Where(a => a.Name == name).FirstOrDefault();
            return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), admin);
        }
        #endregion


        #region 首页基数
        /// <summary>
        /// There is no name filter here. All rows with a positive Id are paged with the newest Id
        /// first, using the same page-index and page-size convention as the FootPage list.
        /// </summary>
        public virtual OperationResult GetBaseNumberList(int id, int size)
        {
            try
            {
                List<SetIndexBaseNumber> list = new List<SetIndexBaseNumber>();
                list = SetIndexBaseNumber.Where(s => s.Id > 0).OrderByDescending(a => a.Id).ToPagedList(id, size);
                return new OperationResult(OperationResultType.Success, "ok", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetBaseNumberList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error", null);
        }

        public virtual OperationResult GetBaseNumberById(int key)
        {
            try
            {
                var model = SetIndexBaseNumberRepository.GetByKey(key);
                if (model != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), model);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetBaseNumberById:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.NoResult, OperationResultType.NoResult.ToDescription());
        }


        /// <summary>
        /// Exceptions are not caught here. A count of zero, meaning nothing was written, returns
        /// Error.
        /// </summary>
        public virtual OperationResult UpdateBaseNumber(SetIndexBaseNumber model)
        {
            int result = SetIndexBaseNumberRepository.Update(model);
            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }
        #endregion


        #region 项目审核茶馆里面的筹款项目
        /// <summary>
        /// 根据时间和类型统计项目数
        /// </summary>
        public virtual OperationResult GetCount(string time, int status)
        {
            // Convert.ToDateTime throws on a string it cannot parse, and nothing here catches that
            // exception. Date drops the time of day so the range below covers one whole day.
            DateTime date = Convert.ToDateTime(time).Date;
            DateTime nextDate = date.AddDays(1);
            // AddTime must fall on the parsed date, whatever its time of day. For example,
            // "2015-03-01" counts all rows stamped on that date. The rows are loaded
            // with ToList before counting, so every match is read into memory.
            int count = ZCProjects.Where(p => p.AddTime >= date && p.AddTime < nextDate && p.ProjectCheckStatus == status).ToList().Count;

            return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), count);
        }

        /// <summary>
        /// 审核项目类型
        /// </summary>
        /// <param name="id">项目id</param>
        /// <param name="type">审核类型</param>
        public virtual OperationResult ResetProjectStatus(int id, int type)
        {
            // The type argument is compared against ProjectStatus values, and each matching branch
            // sets both the project status and the check status. A type that matches none of the
            // four values changes no field, yet the record is still updated.
            var m = ZCProjectsRepository.GetByKey(id);
            if (type == (int)ProjectStatus.Stage)
            {//草稿
                m.ProjectStatus = (int)ProjectStatus.Stage;
                m.ProjectCheckStatus = (int)ProjectCheckStatus.Stage;
            }
            if (type == (int)ProjectStatus.Going)
            {//通过
                m.ProjectStatus = (int)ProjectStatus.Going;
                m.ProjectCheckStatus = (int)ProjectCheckStatus.Success;
                // On approval the remaining amount is reset to the full ProjectAmount. For
                // example, a project of 10000 starts with 10000 remaining, whatever the field held
                // before.
                m.ProjectResidueAmount = m.ProjectAmount;
            }
            if (type == (int)ProjectStatus.End)
            {
                m.ProjectStatus = (int)ProjectStatus.End;
                m.ProjectCheckStatus = (int)ProjectCheckStatus.Success;
            }
            if (type == (int)ProjectStatus.fail)
            {
                m.ProjectStatus = (int)ProjectStatus.fail;
                m.ProjectCheckStatus = (int)ProjectCheckStatus.fail;
            }
            int result = ZCProjectsRepository.Update(m);
            // The result type is Success whatever the update count, and the count is carried as
            // the data.
            return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), result);
        }

        #endregion



        #region 项目支持类

        /// <summary>
        /// This exposes the repository query unexecuted, so callers can add their own filters
        /// before anything is read.
        /// </summary>
        public IQueryable<BookProject> BookProject
        {
            get { return BookProjectRepository.Entities; }
        }


        /// <summary>
        /// Rows matching the caller's predicate are paged with the newest AddTime first. Unlike the
        /// other list methods, a failure is logged and null is returned instead of an
        /// OperationResult.
        /// </summary>
        public OperationResult GetBookProjectList(Expression<Func<BookProject, bool>> @where, int pageIndex, int pageSize)
        {
            try
            {
                var bookproject = BookProjectRepository.Entities.Where(@where).OrderByDescending(M => M.AddTime).ToPagedList(pageIndex, pageSize);
                return new OperationResult(OperationResultType.Success, "", bookproject);
            }
            catch (Exception ex)
            {
                Logger.Debug("获取实体集合[GetBookProjectList]:" + ex.ToString());
                return null;
            }
        }

        public decimal GetBookProjectData(Expression<Func<BookProject, bool>> @where, Expression<Func<BookProject, decimal>> sum)
        {
            // This first query only checks whether any row matches. When none does, the method
            // returns 0 without running the Sum, so the sum is only taken over a non-empty set.
            var project = BookProjectRepository.Entities.Where(where).FirstOrDefault();
            if (project != null)
            {
                // The predicate is applied again and the selected decimal is summed. For example,
                // matching rows holding 100 and 250 give 350.
                return BookProjectRepository.Entities.Where(where).Sum(sum);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// This works the same way as GetBookProjectData, but over ZCProjects. It returns 0 when
        /// nothing matches and otherwise the sum of the selected field.
        /// </summary>
        public decimal GetProjectData(Expression<Func<ZCProjects, bool>> @where, Expression<Func<ZCProjects, decimal>> sum)
        {
            var project = ZCProjectsRepository.Entities.Where(where).FirstOrDefault();
            if (project != null)
            {
                return ZCProjectsRepository.Entities.Where(where).Sum(sum);
            }
            else
            {
                return 0;
            }
        }

        public virtual OperationResult UpdateBookProject(int id, List<UpdateProperty> propertys, bool isSave = true)
        {
            try
            {
                // Single throws when no row, or more than one row, has this id. That exception is
                // caught below and becomes an Error result.
                BookProject entity = BookProjectRepository.Entities.Single(s => s.Id == id);
                if (entity != null)
                {
                    // SetValue applies the listed property changes to the loaded entity. The
                    // isSave flag is then passed straight to the repository update.
                    entity = entity.SetValue(propertys);
                    int rusult = BookProjectRepository.Update(entity, isSave);
                    if (rusult > 0)
                    {
                        return new OperationResult(OperationResultType.Success, "更新成功");
                    }
                    else
                    {
                        return new OperationResult(OperationResultType.Error, "更新失败");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateBookProject :" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        public virtual OperationResult UpdateBookProject(BookProject model, bool isSave = true)
        {
            try
            {
                // Here the given model is updated as it stands, without loading the row first. A
                // zero count returns Error, and an exception is logged before Error is returned.
                int rusult = BookProjectRepository.Update(model, isSave);
                if (rusult > 0)
                {
                    return new OperationResult(OperationResultType.Success, "更新成功");
                }
                else
                {
                    return new OperationResult(OperationResultType.Error, "更新失败");
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateBookProject :" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// Exceptions from the insert are not caught and reach the caller. The isSave flag is
        /// forwarded to the repository.
        /// </summary>
        public virtual OperationResult AddBookProject(BookProject model, bool isSave = true)
        {
            int result = BookProjectRepository.Insert(model, isSave);
            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, "操作成功");
            }
            return new OperationResult(OperationResultType.Error, "操作失败");
        }

        /// <summary>
        /// This deletes by key, and a zero count, such as for an id that does not exist, returns
        /// Error. Exceptions propagate.
        /// </summary>
        public virtual OperationResult DelBookProject(int id, bool isSave = true)
        {
            int result = BookProjectRepository.Delete(id, isSave);
            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, "操作成功");
            }
            return new OperationResult(OperationResultType.Error, "操作失败");
        }

        /// <summary>
        /// The repository returns the number of rows removed for all the ids together. Any positive
        /// total counts as Success, even if only some of the ids were removed.
        /// </summary>
        public virtual OperationResult DelBookProject(IEnumerable<int> ids, bool isSave = true)
        {
            int result = BookProjectRepository.Delete(ids, isSave);
            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, "操作成功");
            }
            return new OperationResult(OperationResultType.Error, "操作失败");
        }

        #endregion

    }
}
