/*
 * Serves content items and their categories from two repositories that MEF fills through [Import],
 * and exposes each repository's Entities as an IQueryable so that every method can add filters,
 * ordering and paging before the query runs. Read methods wrap their results in OperationResult.
 * When a query throws, they log the exception through Logger.Debug and return a fallback result
 * instead of rethrowing. The update-by-id overloads load the entity, apply the property changes
 * with SetValue, and then pass it to the update overload that takes a model, which does the write.
 * Some insert and delete paths also insert a new OperationLog after the repository reports
 * affected rows. The imported repositories stay null until composition sets them, so any call made
 * before that fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Linq.Expressions;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Core.IServices;
using MeltaRo.P2P.Data.IServices.Admin;
using MeltaRo.P2P.Data.IServices.Contents;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.Contents;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Core.Services
{
    /// <summary>
    /// Abstract, so only derived services are instantiated; every operation except
    /// GetContentPageDate is virtual and can be overridden per subclass.
    /// </summary>
    public abstract class ContentCoreService : CoreServiceBase, ICoreServiceBase, IContentCoreService
    {

        #region 仓储对象实例

        /// <summary>
        /// 获取 栏目管理仓储 仓储对象实例
        /// </summary>
        [Import]
        protected IContentCategoryRepository ContentCategoryRepository { get; set; }

        /// <summary>
        /// 获取 内容管理仓储 仓储对象实例
        /// </summary>
        [Import]
        protected IContentRepository ContentRepository { get; set; }

        /// <summary>
        /// 操作日志 仓储对象实例
        /// </summary>
        [Import]
        protected IOperationLogRepository OperationLogRepository { get; set; }

        /// <summary>
        /// 获取 内容管理 数据查询对象实例
        /// </summary>
        public IQueryable<Content> Contents
        {
            // The query is deferred: each Count, ToList or ToPagedList on it runs its own database
            // round trip.
            get { return ContentRepository.Entities; }
        }

        /// <summary>
        /// Raw category set with no filter, so categories whose IsDeleted flag is set are included
        /// unless a caller filters them out.
        /// </summary>
        public IQueryable<ContentCategory> ContentCategorys
        {
            get { return ContentCategoryRepository.Entities; }
        }
        #endregion
        /// <summary>
        /// Runs two queries over the caller's predicate: one counts every match into Total and one
        /// fetches a single page ordered by Sort descending. pageIndex is 1-based, so pageIndex 3
        /// with pageSize 10 skips 20 rows and takes rows 21 to 30.
        /// </summary>
        public OperationResult GetContentPageDate(Expression<Func<Content, bool>> where, int pageIndex, int pageSize, out int Total)
        {
            OperationResult result = new OperationResult(OperationResultType.IsNull);
            try
            {
                // Total covers the whole filtered set, not the page, so callers can work out the
                // page count: 45 matches with pageSize 10 gives 5 pages.
                Total = Contents.Where(where).Count();
                List<Content> News = Contents.Where(where).OrderByDescending(M => M.Sort).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
                if (News != null)
                {
                    result.AppendData = News;
                    result.ResultType = OperationResultType.Success;
                    return result;
                }
                result.AppendData = News;
                return result;
            }
            catch (Exception ex)
            {
                // The out parameter must be assigned on every path, so the failure path sets Total
                // to 0 and returns the IsNull result with the exception message added.
                Logger.Debug("GetContentPageDate" + ex.ToString());
                result.Message = "出现错误！！:" + ex.Message;
                Total = 0;
                return result;
            }
        }
        /// <summary>
        /// Lists all content newest first by AddDate; a null or empty name disables the title
        /// filter instead of matching nothing.
        /// </summary>
        public virtual OperationResult GetContensList(int page, string name, int pagesize)
        {
            try
            {
                List<Content> models = new List<Content>();
                if (string.IsNullOrEmpty(name))
                {
                    // ToPagedList takes a 1-based page number and the page size, and its result is
                    // stored in a List<Content> variable.
                    models = Contents.OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                }
                else
                {
                    // The name filter matches when the text appears anywhere in Title, not only at
                    // its start.
                    models = Contents.Where(s => (s.Title).Contains(name)).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                }
                OperationResult result = new OperationResult(OperationResultType.Success, "查询成功", models);
                return result;
            }
            catch (Exception ex)
            {
                Logger.Debug("GetContensList" + ex.ToString());

            }
            return new OperationResult(OperationResultType.IsNull, "未查询到结果");
        }
        /// <summary>
        /// Works like the three-argument overload, but both branches also restrict results to the
        /// given Terminal value.
        /// </summary>
        public virtual OperationResult GetContensList(int page, int terminal, string name, int pagesize)
        {
            try
            {
                List<Content> models = new List<Content>();
                if (string.IsNullOrEmpty(name))
                {
                    models = Contents.Where(M => M.Terminal == terminal).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                }
                else
                {
                    models = Contents.Where(s => ((s.Title).Contains(name) && s.Terminal == terminal)).OrderByDescending(s => s.AddDate).ToPagedList(page, pagesize);
                }
                OperationResult result = new OperationResult(OperationResultType.Success, "查询成功", models);
                return result;
            }
            catch (Exception ex)
            {
                Logger.Debug("GetContensList" + ex.ToString());

            }
            return new OperationResult(OperationResultType.IsNull, "未查询到结果");
        }
        /// <summary>
        /// Looks up by primary key; both a missing row and a thrown exception end in the same
        /// IsNull result.
        /// </summary>
        public virtual OperationResult GetContensByID(Guid id)
        {
            try
            {
                Content info = ContentRepository.GetByKey(id);
                if (info != null)
                {
                    OperationResult result = new OperationResult(OperationResultType.Success, "查询成功", info);
                    return result;
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetContensList" + ex.ToString());

            }
            return new OperationResult(OperationResultType.IsNull, "未查询到结果");
        }
        /// <summary>
        /// Pages one category's items ordered by Sort ascending, the reverse of the order
        /// GetContentPageDate uses.
        /// </summary>
        public virtual OperationResult GetContentList(int pageIndex, int pageSize, string name, int CategoryId)
        {
            try
            {
                if (string.IsNullOrEmpty(name))
                {
                    PagedList<Content> models = Contents.Where(s => s.ContentCategoryId == CategoryId).OrderBy(s => s.Sort).ToPagedList(pageIndex, pageSize);
                    return new OperationResult(OperationResultType.Success, "查询成功", models);
                }
                else
                {
                    PagedList<Content> models = Contents.Where(s => s.ContentCategoryId == CategoryId && s.Title.Contains(name)).OrderBy(s => s.Sort).ToPagedList(pageIndex, pageSize);
                    return new OperationResult(OperationResultType.Success, "查询成功", models);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetContensList" + ex.ToString());

            }
            // If a query throws, the result still has ResultType Success but carries no data and
            // the message 查询失败, so callers cannot use the type alone to tell this apart from a
            // real result.
            return new OperationResult(OperationResultType.Success, "查询失败");

        }
        /// <summary>
        /// Returns up to five of a category's newest items, by AddDate.
        /// </summary>
        public virtual OperationResult GetContentsByCategoryId(int CategoryId)
        {
            try
            {
                var outs = Contents.Where(s => s.ContentCategoryId == CategoryId).OrderByDescending(s => s.AddDate).Take(5);
                // Count() and ToList() each run the query, so two round trips are made when data
                // exists.
                if (outs.Count() > 0)
                {
                    return new OperationResult(OperationResultType.Success, "查询成功", outs.ToList());

                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetContensList" + ex.ToString());

            }
            // An empty category and a thrown exception both arrive here with ResultType Success
            // and no data.
            return new OperationResult(OperationResultType.Success, "查询失败");


        }
        /// <summary>
        /// 插入单条
        /// </summary>
        public virtual OperationResult InsertContent(Content model, OperationInfo operation)
        {
            try
            {

                // Overwrites any Id the caller set, so every insert receives a fresh Guid key.
                model.Id = Guid.NewGuid();
                int res = ContentRepository.Insert(model);
                // An OperationLog row is written only when the repository reports at least one
                // inserted row.
                if (res > 0)
                {
                    OperationLogRepository.Insert(new OperationLog());
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("InsertContent:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.IsNull, OperationResultType.IsNull.ToDescription());
        }

        /// <summary>
        /// 修改
        /// </summary>
        public virtual OperationResult UpdateContents(Guid id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            try
            {
                // Single throws when no row matches id, so a missing id is handled by the catch
                // below and never reaches the null check.
                Content model = Contents.Single(s => s.Id == id);
                if (model != null)
                {
                    // SetValue applies the listed property changes to the loaded entity, and the
                    // model overload of UpdateContent saves it.
                    Content updateModel = model.SetValue(propertys);
                    return this.UpdateContent(updateModel, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateContent:" + ex);

            }
            return new OperationResult(OperationResultType.IsNull, OperationResultType.IsNull.ToDescription());
        }
        /// <summary>
        /// 修改
        /// </summary>
        public virtual OperationResult UpdateContent(Content model, OperationInfo operation)
        {

            // This overload has no try/catch, so repository exceptions reach a direct caller; when
            // it is called from the id-based overloads, their catch blocks handle them. No
            // OperationLog is written for updates.
            int res = ContentRepository.Update(model);
            if (res > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.IsNull, OperationResultType.IsNull.ToDescription());

        }
        /// <summary>
        /// 修改
        /// </summary>
        public virtual OperationResult UpdateContent(Guid id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            try
            {
                // Same steps as UpdateContents: load with Single, apply SetValue, save through the
                // model overload.
                Content model = Contents.Single(s => s.Id == id);
                if (model != null)
                {
                    Content updateModel = model.SetValue(propertys);
                    return this.UpdateContent(updateModel, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateContent" + ex.ToString());

            }
            return new OperationResult(OperationResultType.IsNull, OperationResultType.IsNull.ToDescription());
        }
        /// <summary>
        /// 真实删除多条
        /// </summary>
        public virtual OperationResult DeleteContent(List<Guid> ids, OperationInfo operation)
        {
            try
            {
                int res = 0;
                // An empty list skips the repository and still returns Success with 0 deleted. A
                // null list throws here and ends in the 删除失败 result.
                if (ids.Count > 0)
                {
                    res = ContentRepository.Delete(ids);
                }
                // AppendData carries the count of deleted rows the repository reports, and this
                // bulk path writes no OperationLog.
                OperationResult result = new OperationResult(OperationResultType.Success, "删除成功", res);
                return result;
            }
            catch (Exception ex)
            {
                Logger.Debug("GetContensList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.IsNull, "删除失败");
        }
        /// <summary>
        /// 真实删除单条
        /// </summary>
        public virtual OperationResult DeleteContent(Guid ID, OperationInfo operation)
        {
            // Has no try/catch, unlike the bulk overload. The log row and the Success result both
            // depend on a positive affected-row count.
            int res = ContentRepository.Delete(ID);
            if (res > 0)
            {
                OperationLogRepository.Insert(new OperationLog());
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else return new OperationResult(OperationResultType.IsNull, OperationResultType.IsNull.ToDescription());
        }
        public virtual string GetCategoryTitle(int id)
        {
            try
            {
                var outs = "";
                // An id of 0 returns an empty title without querying. An unknown id makes Single
                // throw, which the catch turns into an empty string as well.
                if (id != 0)
                {
                    outs = ContentCategorys.Single(t => t.Id == id).Title;
                }
                return outs;
            }
            catch (Exception ex)
            {
                Logger.Debug("GetCategoryTitle:" + ex.ToString());
            }
            return "";
        }
        public virtual OperationResult GetCategoryList(int id)
        {
            try
            {
                List<ContentCategory> models = new List<ContentCategory>();
                // A nonzero id returns only direct children of that category. An id of 0 returns
                // every category at all levels, not just top-level ones; both cases list newest
                // AddDate first.
                if (id != 0)
                {
                    models = ContentCategorys.Where(s => s.ParentId == id).OrderByDescending(s => s.AddDate).ToList();
                }
                else
                {
                    models = ContentCategorys.OrderByDescending(s => s.AddDate).ToList();
                }
                OperationResult result = new OperationResult(OperationResultType.Success, "查询成功", models);
                return result;
            }
            catch (Exception ex)
            {
                Logger.Debug("GetCategoryList:" + ex.ToString());

            }
            return new OperationResult(OperationResultType.IsNull, "未查询到结果");
        }
        public virtual OperationResult ContentCategorylist(int page, string name, int pagesize)
        {
            try
            {
                List<ContentCategory> models = new List<ContentCategory>();
                if (string.IsNullOrEmpty(name))
                {
                    // Only top-level categories (ParentId null) are listed, ordered by Sort
                    // ascending. Subcategories never appear, even when their title matches name.
                    models = ContentCategorys.Where(s => s.ParentId == null).OrderBy(s => s.Sort).ToPagedList(page, pagesize);
                }
                else
                {
                    models = ContentCategorys.Where(s => ((s.Title).Contains(name) && s.ParentId == null)).OrderBy(s => s.Sort).ToPagedList(page, pagesize);
                }
                OperationResult result = new OperationResult(OperationResultType.Success, "查询成功", models);
                return result;
            }
            catch (Exception ex)
            {
                Logger.Debug("GetContensList" + ex.ToString());

            }
            return new OperationResult(OperationResultType.IsNull, "未查询到结果");
        }


        /// <summary>
        /// 插入单条
        /// </summary>
        public virtual OperationResult InsertContentCategory(ContentCategory model, OperationInfo operation)
        {

            // Unlike InsertContent, this sets no key, so the Id comes from the model or the store.
            // There is no try/catch, so repository exceptions reach the caller.
            int res = ContentCategoryRepository.Insert(model);
            if (res > 0)
            {
                OperationLogRepository.Insert(new OperationLog());
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.IsNull, OperationResultType.IsNull.ToDescription());

        }

        /// <summary>
        /// 修改
        /// </summary>
        public virtual OperationResult UpdateContentCategory(ContentCategory model, OperationInfo operation)
        {

            // No OperationLog is written on update, the same as UpdateContent.
            int res = ContentCategoryRepository.Update(model);
            if (res > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.IsNull, OperationResultType.IsNull.ToDescription());

        }
        /// <summary>
        /// 修改
        /// </summary>
        public virtual OperationResult UpdateContentCategory(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            try
            {
                // Single throws for an unknown id, and the catch turns that into the IsNull
                // result.
                ContentCategory model = ContentCategorys.Single(s => s.Id == id);
                if (model != null)
                {
                    ContentCategory updateModel = model.SetValue(propertys);
                    return this.UpdateContentCategory(updateModel, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateContentCategory:" + ex.ToString());

            }
            return new OperationResult(OperationResultType.IsNull, OperationResultType.IsNull.ToDescription());
        }
        /// <summary>
        /// 真实删除单条
        /// </summary>
        public virtual OperationResult DeleteContentCategory(ContentCategory model, OperationInfo operation)
        {
            // Deletes using the entity instance the caller passes in, and logs only when rows were
            // affected.
            int res = ContentCategoryRepository.Delete(model);
            if (res > 0)
            {
                OperationLogRepository.Insert(new OperationLog());
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.IsNull, OperationResultType.IsNull.ToDescription());
        }
        /// <summary>
        /// 真实删除多条
        /// </summary>
        public virtual OperationResult DeleteContentCategory(List<int> ids, OperationInfo operation)
        {
            try
            {
                int res = 0;
                // An empty list returns Success with a count of 0 and never calls the repository.
                if (ids.Count > 0)
                {
                    res = ContentCategoryRepository.Delete(ids);
                }
                OperationResult result = new OperationResult(OperationResultType.Success, "删除成功", res);
                return result;
            }
            catch (Exception ex)
            {
                Logger.Debug("GetContensList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.IsNull, "删除失败");
        }
        /// <summary>
        /// 真实删除单条
        /// </summary>
        public virtual OperationResult DeleteContentCategory(int ID, OperationInfo operation)
        {
            // Deletes by integer key without a try/catch, and writes an OperationLog only on a
            // positive affected-row count.
            int res = ContentCategoryRepository.Delete(ID);
            if (res > 0)
            {
                OperationLogRepository.Insert(new OperationLog());
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else return new OperationResult(OperationResultType.IsNull, OperationResultType.IsNull.ToDescription());
        }

        /// <summary>
        /// Toggles the soft-delete flag instead of removing the row. An isDel of 1 sets IsDeleted
        /// to true, and any other value, such as 0 or 2, sets it to false.
        /// </summary>
        public virtual OperationResult CategoryStatusEdit(int id, int isDel)
        {
            var model = ContentCategoryRepository.GetByKey(id);
            model.IsDeleted = isDel == 1 ? true : false;
            var res = ContentCategoryRepository.Update(model);
            if (res > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            return new OperationResult(OperationResultType.IsNull, OperationResultType.IsNull.ToDescription());
        }
    }
}
