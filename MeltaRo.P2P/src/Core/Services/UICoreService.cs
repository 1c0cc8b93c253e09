/*
 * Serves admin and display pages with reads and writes over six repositories that MEF fills in
 * through [Import]: menus, links, home images, app home images, SEO entries and operation logs.
 * These properties must be composed before any method runs. Most reads start from a repository's
 * IQueryable, add filters and ordering, then page it with ToPagedList or load it with ToList, and
 * wrap the list or entity in an OperationResult; caught exceptions go to the inherited Logger and
 * become an Error or QueryNull result. Writes call the repository and treat a positive return as
 * success. Menu writes also add a row to the operation log, and each update by id loads the row,
 * applies property values and passes it to the whole-model update overload.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Data.IServices.UIs;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.Systems;
using MeltaRo.P2P.Data.Model.UIs;
using MeltaRo.P2P.Common;
using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Data.IServices.Admin;

namespace MeltaRo.P2P.Core.Services
{
    /// <summary>
    /// 平台UI核心服务类
    /// </summary>
    public abstract class UICoreService : CoreServiceBase
    {
        #region 依赖注入资料库

        /// <summary>
        /// 依赖注入菜单资料库
        /// </summary>
        [Import]
        protected INavigationRepository NavigationRepository { get; set; }

        /// <summary>
        /// 依赖注入友情链接资料库
        /// </summary>
        [Import]
        protected ILinksRepository LinksRepository { get; set; }

        /// <summary>
        /// 依赖注入操作日志资料库
        /// </summary>
        [Import]
        protected IOperationLogRepository OperationLogRepository { get; set; }

        /// <summary>
        /// 依赖注入首页图片资料库
        /// </summary>
        [Import]
        protected IHomeImagesRepository HomeImagesRepository { get; set; }

        /// <summary>
        /// 依赖注入Seo资料库
        /// </summary>
        [Import]
        protected ISEORepository SEORepository { get; set; }

        /// <summary>
        /// app 首页图片资料库
        /// </summary>
        [Import]
        protected IAppHomeImagesRepository AppHomeImagesRepository { get; set; }
        #endregion

        #region 属性

        /// <summary>
        /// 菜单资料列表
        /// </summary>
        public IQueryable<Navigation> Navigations { get { return NavigationRepository.Entities; } }

        /// <summary>
        /// 友情链接资料列表
        /// </summary>
        public IQueryable<Links> Links { get { return LinksRepository.Entities; } }

        /// <summary>
        /// 首页图片资料列
        /// </summary>
        public IQueryable<HomeImages> HomeImages { get { return HomeImagesRepository.Entities; } }

        /// <summary>
        /// 首页图片app
        /// </summary>
        public IQueryable<AppHomeImages> AppHomeImages { get { return AppHomeImagesRepository.Entities; } }

        /// <summary>
        /// 操作日志资料列表
        /// </summary>
        public IQueryable<OperationLog> OperationLogs { get { return OperationLogRepository.Entities; } }

        /// <summary>
        /// Seo 资料列表
        /// </summary>
        public IQueryable<SEO> Seos { get { return SEORepository.Entities; } }

        #endregion

        #region 菜单
        /// <summary>
        /// 根据key获取资料
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult GetNavigationById(int key)
        {
            // A missing key and a repository exception both end at the QueryNull return below, so
            // the caller sees the same result for an absent menu and a failed lookup; only the
            // debug log shows the difference.
            try
            {
                // When GetByKey yields null, the check skips the Success return and control falls
                // through to QueryNull. Only a non-null entity is ever placed in a Success
                // result's data.
                var model = this.NavigationRepository.GetByKey(key);
                if (model != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), model);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the method name as a prefix and then swallowed;
                // control continues to the QueryNull return.
                Logger.Debug("GetNavigationById:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// 获取菜单列表
        /// </summary>
        /// <param name="page">当前页</param>
        /// <param name="pagesize">每页显示条数</param>
        /// <param name="name">菜单名称</param>
        /// <returns></returns>
        public virtual OperationResult GetNavigationList(int page, int pagesize, string name)
        {
            // Filtering and ordering are built on the IQueryable before ToPagedList runs, so the
            // page is cut from the whole filtered set sorted by Id descending, not from a slice
            // loaded earlier.
            try
            {
                var list = new List<Navigation>();
                // A null or empty name means no text filter. Any other value is matched as a
                // substring of either Name or Url, so a search for "news" also returns a menu
                // whose Url contains it when its Name does not.
                if (string.IsNullOrEmpty(name))
                {
                    // ToPagedList from the pager library takes a 1-based page index. Page 3 with
                    // pagesize 10 skips 20 rows and takes the next 10, which here are the menus
                    // with the 21st to 30th highest Ids.
                    list = Navigations.OrderByDescending(s => s.Id).ToPagedList(page, pagesize);
                }
                else
                {
                    list = Navigations.Where(s => s.Name.Contains(name) || s.Url.Contains(name)).OrderByDescending(s => s.Id).ToPagedList(page, pagesize);
                }
                // The paged list becomes the result's data. An empty page is still Success, so
                // callers read the list's count, not the result type, to find out whether anything
                // matched.
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetNavigationList:" + ex.ToString());
            }
            // Reached only after an exception was caught and logged; the message is a fixed
            // query-failed text.
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        /// <summary>
        /// 获取父级菜单
        /// </summary>
        /// <returns></returns>
        public virtual OperationResult GetParentNavigations()
        {
            try
            {
                var list = new List<Navigation>();
                // Top-level menus are the rows with a null ParentId. They are returned unpaged in
                // ascending Sort order, so a smaller Sort value comes first.
                list = Navigations.Where(s => s.ParentId == null).OrderBy(s => s.Sort).ToList();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetNavigationList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }


        /// <summary>
        /// 获取子级菜单
        /// </summary>
        /// <returns></returns>
        public virtual OperationResult GetSonNavigations(int? pid)
        {
            try
            {
                var list = new List<Navigation>();
                // The nullable pid is compared directly with ParentId, giving the children of one
                // menu in ascending Sort order. The whole set is loaded with ToList and is not
                // paged.
                list = Navigations.Where(s =>s.ParentId == pid).OrderBy(s => s.Sort).ToList();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetSonNavigations:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        /// <summary>
        /// 获取菜单列表
        /// </summary>
        /// <returns></returns>
        public virtual OperationResult GetNavigationList()
        {
            try
            {
                // Unlike the paged overload, this returns every menu with no filter, newest
                // AddDate first.
                var list = Navigations.OrderByDescending(s => s.AddDate).ToList();
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetNavigationList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "查询失败");
        }

        /// <summary>
        /// 插入菜单
        /// </summary>
        /// <param name="models">批量菜单信息</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult InsertNavigation(List<Navigation> models, OperationInfo operation)
        {

            // The batch is inserted in one repository call outside any try block, so an exception
            // from Insert reaches the caller and no log row is written. A return value above zero
            // counts as success.
            var result = this.NavigationRepository.Insert(models);
            //写日志
            var log = operation.ConvertToEntity<OperationLog>();
            // The log entity starts from the operator details that ConvertToEntity copies from
            // operation. The remaining fields are set here, with AddDate taken from the local
            // clock.
            log.AddDate = DateTime.Now;
            log.CategoryNum = 91;
            // Menu inserts, updates and deletes all use this category and the number above, so log
            // readers tell them apart only by the Description text set in the branches below.
            log.Category = Common.MyEnum.OperationLogEnum.CreateMenu;
            // RoleName gets the fixed text 无 (none), whatever role the operator holds.
            log.RoleName = "无";
            // The log row is inserted on both branches, so failed writes are recorded too. The log
            // insert's own return value is not checked, and an exception there reaches the caller
            // after the menu rows have already been written.
            if (result > 0)
            {
                log.Description = "插入InsertNavigation成功";
                OperationLogRepository.Insert(log);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                log.Description = "插入InsertNavigation失败";
                OperationLogRepository.Insert(log);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
        }

        /// <summary>
        /// 插入菜单
        /// </summary>
        /// <param name="model">菜单信息</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult InsertNavigation(Navigation model, OperationInfo operation)
        {
            // Same flow as the batch overload, but for one entity: a repository insert, then a log
            // row whose Description records success or failure.
            var result = this.NavigationRepository.Insert(model);
            //写日志
            var log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = 91;
            log.Category = Common.MyEnum.OperationLogEnum.CreateMenu;
            log.RoleName = "无";
            if (result > 0)
            {
                log.Description = "插入InsertNavigation成功";
                OperationLogRepository.Insert(log);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                log.Description = "插入InsertNavigation失败";
                OperationLogRepository.Insert(log);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
        }

        /// <summary>
        /// 更新菜单
        /// </summary>
        /// <param name="model">菜单信息</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult UpdateNavigation(Navigation model, OperationInfo operation)
        {
            // Writes the whole model. The update-by-id overload below also ends here, so both
            // paths write the same log row.
            var result = NavigationRepository.Update(model);
            //写日志
            var log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = 91;
            log.Category = Common.MyEnum.OperationLogEnum.CreateMenu;
            log.RoleName = "无";
            if (result > 0)
            {
                log.Description = "UpdateNavigation成功";
                OperationLogRepository.Insert(log);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                log.Description = "UpdateNavigation失败";
                OperationLogRepository.Insert(log);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
        }

        /// <summary>
        /// 更新菜单信息
        /// </summary>
        /// <param name="id">唯一键</param>
        /// <param name="propertys">要更新的属性</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult UpdateNavigation(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            // Single throws when no menu or more than one menu has this id. The catch turns either
            // case into a logged Error result instead of an exception for the caller.
            try
            {
                //找到要更新的菜单
                var model = this.Navigations.Single(s => s.Id == id);
                //替换菜单
                if (model != null)
                {
                    // SetValue is given the name/value pairs in propertys, and the menu it returns
                    // is saved through the whole-model overload. That overload also writes the
                    // operation log and decides Success or Error from the repository count.
                    Navigation newmodel = model.SetValue(propertys);
                    //更新
                    return UpdateNavigation(newmodel, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateNavigation:" + ex.ToString());
            }
            // Reached only when the lookup or the update threw. An update that returns a zero
            // count comes back from the call above, also as Error, but with a log row written.
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 检查是否存在子菜单
        /// </summary>
        /// <param name="id">唯一键</param>
        /// <returns>是否存在</returns>
        public virtual bool ExistChildNavigations(int id)
        {
            // Starts false, so the method also reports no children when the query throws; the
            // exception is only logged.
            bool ishas = false;
            try
            {
                // Every row whose ParentId equals id is loaded and counted. A single match is
                // enough to return true.
                var model = Navigations.Where(s => s.ParentId == id).OrderByDescending(s => s.AddDate).ToList();
                if (model.Count() > 0)
                {
                    ishas = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("ExistChildNavigations:" + ex.ToString());
            }
            return ishas;
        }

        /// <summary>
        /// 删除菜单
        /// </summary>
        /// <param name="model">菜单信息</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult DeleteNavigation(Navigation model, OperationInfo operation)
        {
            // Deletes only the given row. No child check is made here; ExistChildNavigations is
            // the separate query for that.
            var result = this.NavigationRepository.Delete(model);
            //写日志
            var log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = 91;
            log.Category = Common.MyEnum.OperationLogEnum.CreateMenu;
            log.RoleName = "无";
            if (result > 0)
            {
                log.Description = "DeleteNavigation成功";
                OperationLogRepository.Insert(log);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                log.Description = "DeleteModule失败";
                OperationLogRepository.Insert(log);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
        }

        /// <summary>
        /// 删除菜单
        /// </summary>
        /// <param name="ids">菜单Id编号</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult DeleteNavigation(List<int> ids, OperationInfo operation)
        {
            // Deletes by a list of ids in one repository call. A positive return gives Success and
            // the success log text, and the log row is written either way.
            var result = this.NavigationRepository.Delete(ids);
            //写日志
            var log = operation.ConvertToEntity<OperationLog>();
            log.AddDate = DateTime.Now;
            log.CategoryNum = 91;
            log.Category = Common.MyEnum.OperationLogEnum.CreateMenu;
            log.RoleName = "无";
            if (result > 0)
            {
                log.Description = "DeleteNavigation成功";
                OperationLogRepository.Insert(log);
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
            {
                log.Description = "DeleteNavigation失败";
                OperationLogRepository.Insert(log);
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
        }
        #endregion

        #region 友情连接
        /// <summary>
        /// 根据key获取资料
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult GetLinkById(int key)
        {
            // Same lookup pattern as GetNavigationById: a null entity or a caught exception both
            // give QueryNull.
            try
            {
                var model = this.LinksRepository.GetByKey(key);
                if (model != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), model);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetLinkById" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// 插入连接
        /// </summary>
        /// <param name="model">连接资料</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult InsertLink(Links model, OperationInfo operation)
        {
            // Link writes add no operation log row. Only the repository's return decides the
            // result, and exceptions are not caught here.
            var result = this.LinksRepository.Insert(model);

            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 更新连接
        /// </summary>
        /// <param name="model">连接信息</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult UpdateLink(Links model, OperationInfo operation)
        {
            // The whole link is written, and a count above zero is Success. The update-by-id
            // overload below also ends here.
            var result = LinksRepository.Update(model);

            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 更新连接信息
        /// </summary>
        /// <param name="id">唯一键</param>
        /// <param name="propertys">要更新的属性</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult UpdateLink(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            // Single throws when the id matches no link or more than one. The catch logs it and
            // falls through to the Error return.
            try
            {
                //找到要更新的连接
                var model = this.Links.Single(s => s.Id == id);
                //替换连接
                if (model != null)
                {
                    // The link returned by SetValue for the given property pairs is saved through
                    // the whole-model UpdateLink.
                    Links newmodel = model.SetValue(propertys);
                    //更新
                    return UpdateLink(newmodel, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateLink:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 删除连接
        /// </summary>
        /// <param name="model">连接信息</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult DeleteLink(Links model, OperationInfo operation)
        {
            // The third argument carries a plain text message as the result's data, where the menu
            // deletes pass no data at all.
            var result = this.LinksRepository.Delete(model);
            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "删除成功");
            }
            else
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
        }

        /// <summary>
        /// 删除连接
        /// </summary>
        /// <param name="ids">连接Id编号</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult DeleteLink(List<int> ids, OperationInfo operation)
        {
            // Batch delete by ids in one call; a positive return gives the batch-success text,
            // otherwise the batch-failure text.
            var result = this.LinksRepository.Delete(ids);
            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "批量删除成功");
            }
            else
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "批量删除失败");
        }

        /// <summary>
        /// 获取连接列表
        /// </summary>
        /// <param name="id">当前页</param>
        /// <param name="size">每页显示条数</param>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public virtual OperationResult GetLinkList(int id, int size, string name, int type)
        {
            // The first parameter is the page index, not a record id. The type filter applies on
            // both branches: page 2 with size 5 for type 1 returns the links of that type with the
            // 6th to 10th highest Ids.
            try
            {
                var list = new List<Links>();
                if (string.IsNullOrEmpty(name))
                {
                    list = Links.Where(s => s.Type == type).OrderByDescending(a => a.Id).ToPagedList(id, size);
                }
                else
                {
                    // Unlike the menu search, only Name is searched here, and the name and type
                    // conditions are joined with &&, so both must hold.
                    list = Links.Where(s => s.Name.Contains(name) && s.Type == type).OrderByDescending(a => a.Id).ToPagedList(id, size);
                }
                // The message is the literal text ok, not the enum description used by the menu
                // methods.
                return new OperationResult(OperationResultType.Success, "ok", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetLinkList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }

        /// <summary>
        /// 获取合作伙伴
        /// </summary>
        /// <param name="id">当前页</param>
        /// <param name="size">每页显示条数</param>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public virtual OperationResult GetHeZuoLinkList(int id, int size, string name)
        {
            try
            {
                var list = new List<Links>();
                if (string.IsNullOrEmpty(name))
                {
                    // Same as GetLinkList with the type fixed to 2, except that rows are sorted by
                    // AddDate descending instead of by Id.
                    list = Links.Where(s => s.Type ==2).OrderByDescending(a => a.AddDate).ToPagedList(id, size);
                }
                else
                {
                    list = Links.Where(s => s.Name.Contains(name) && s.Type == 2).OrderByDescending(a => a.AddDate).ToPagedList(id, size);
                }
                return new OperationResult(OperationResultType.Success, "ok", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetHeZuoLinkList:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }
        #endregion

        #region 首页图片
        /// <summary>
        /// 根据key获取资料
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult GetHomeImageById(int key)
        {
            // Same null-or-exception-to-QueryNull pattern as the other by-key lookups, here over
            // the home image repository.
            try
            {
                var model = this.HomeImagesRepository.GetByKey(key);
                if (model != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), model);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetHomeImageById:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// 插入首页图片
        /// </summary>
        /// <param name="model">模块信息</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult InsertHomeImage(HomeImages model, OperationInfo operation)
        {
            // Home image writes add no operation log row. A positive repository return is Success,
            // and exceptions reach the caller.
            var result = this.HomeImagesRepository.Insert(model);

            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 更新首页图片
        /// </summary>
        /// <param name="model">模块信息</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult UpdateHomeImage(HomeImages model, OperationInfo operation)
        {
            // The whole image record is written. UpdateHomeImage by id passes its modified model
            // here.
            var result = HomeImagesRepository.Update(model);

            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 更新首页图片模块信息
        /// </summary>
        /// <param name="id">唯一键</param>
        /// <param name="propertys">要更新的属性</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult UpdateHomeImage(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            // Single throws unless exactly one image has this id. That exception is caught, logged
            // and returned as Error.
            try
            {
                //找到要更新的模块
                var model = this.HomeImages.Single(s => s.Id == id);
                //替换模块
                if (model != null)
                {
                    // SetValue receives the property pairs, and the image it returns is saved
                    // through the whole-model overload.
                    HomeImages newmodel = model.SetValue(propertys);
                    //更新
                    return UpdateHomeImage(newmodel, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateHomeImage:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 删除首页图片
        /// </summary>
        /// <param name="model">模块信息</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult DeleteHomeImage(HomeImages model, OperationInfo operation)
        {
            // Success and failure carry plain text messages as data, as in the link deletes.
            var result = this.HomeImagesRepository.Delete(model);
            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "删除成功");
            }
            else
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
        }

        /// <summary>
        /// 删除首页图片
        /// </summary>
        /// <param name="ids">首页图片Id编号</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult DeleteHomeImage(List<int> ids, OperationInfo operation)
        {
            // Batch delete by ids in one call, with batch-specific messages in the result data.
            var result = this.HomeImagesRepository.Delete(ids);
            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "批量删除成功");
            }
            else
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "批量删除失败");
        }

        /// <summary>
        /// 获取所有首页图片
        /// </summary>
        /// <param name="id">当前页</param>
        /// <param name="size">每页显示条数</param>
        /// <param name="name">首页图片名称</param>
        /// <returns></returns>
        public virtual OperationResult GetHomeImageList(int id, int size, string name)
        {
            try
            {
                var list = new List<HomeImages>();
                if (string.IsNullOrEmpty(name))
                {
                    // The Id > 0 condition keeps only rows with a positive key. Otherwise this
                    // branch pages every image, newest AddDate first.
                    list = HomeImages.Where(s => s.Id > 0).OrderByDescending(a => a.AddDate).ToPagedList(id, size);
                }
                else
                {
                    // With no terminal or place filter, a name matches as a substring of either
                    // Name or Url.
                    list = HomeImages.Where(s => s.Name.Contains(name) || s.Url.Contains(name)).OrderByDescending(a => a.AddDate).ToPagedList(id, size);
                }
                return new OperationResult(OperationResultType.Success, "ok", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetHomeImageList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }

        /// <summary>
        /// Adds exact matches on TerminalNum and Place to the name search. Both filters apply on
        /// either branch, so an empty name still limits the page to one terminal and one place.
        /// </summary>
        public virtual OperationResult GetHomeImageList(int id, int size, string name,int terminal, int place)
        {
            try
            {
                var list = new List<HomeImages>();
                if (string.IsNullOrEmpty(name))
                {
                    list = HomeImages.Where(s => s.Id > 0 && s.TerminalNum ==terminal && s.Place==place).OrderByDescending(a => a.AddDate).ToPagedList(id, size);
                }
                else
                {
                    // The parentheses around the two Contains calls matter. && binds tighter than
                    // ||, so without them the terminal and place filters would limit only the Url
                    // matches, and any Name match would pass whatever its terminal or place.
                    list = HomeImages.Where(s => (s.Name.Contains(name) || s.Url.Contains(name)) && s.TerminalNum ==terminal && s.Place==place).OrderByDescending(a => a.AddDate).ToPagedList(id, size);
                }
                return new OperationResult(OperationResultType.Success, "ok", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetHomeImageList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }

        /// <summary>
        /// 获取所有首页图片
        /// </summary>
        /// <param name="id">当前页</param>
        /// <param name="size">每页显示条数</param>
        /// <param name="name">首页图片名称</param>
        /// <returns></returns>
        public virtual OperationResult GetHomeImageList(int id, int size, string name, int terminal)
        {
            try
            {
                var list = new List<HomeImages>();
                if (string.IsNullOrEmpty(name))
                {
                    // Terminal-only variant: exact TerminalNum match, positive Id, newest AddDate
                    // first, paged.
                    list = HomeImages.Where(s => s.Id > 0 && s.TerminalNum == terminal).OrderByDescending(a => a.AddDate).ToPagedList(id, size);
                }
                else
                {
                    // The name alternatives are grouped again, so the terminal filter applies to
                    // both Name and Url matches.
                    list = HomeImages.Where(s => (s.Name.Contains(name) || s.Url.Contains(name)) && s.TerminalNum == terminal).OrderByDescending(a => a.AddDate).ToPagedList(id, size);
                }
                return new OperationResult(OperationResultType.Success, "ok", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetHomeImageList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }


        /// <summary>
        /// 获取所有首页图片
        /// </summary>
        /// <param name="id">当前页</param>
        /// <param name="size">每页显示条数</param>
        /// <param name="name">首页图片名称</param>
        /// <param name="place">图片放置位置</param>
        /// <returns></returns>
        public virtual OperationResult GetHomeImageListByPlace(int id, int size, string name, int place)
        {
            try
            {
                var list = new List<HomeImages>();
                if (string.IsNullOrEmpty(name))
                {
                    // Place-only variant. It has the same shape as the terminal overload but
                    // filters on Place instead of TerminalNum.
                    list = HomeImages.Where(s => s.Id > 0 && s.Place == place).OrderByDescending(a => a.AddDate).ToPagedList(id, size);
                }
                else
                {
                    list = HomeImages.Where(s => (s.Name.Contains(name) || s.Url.Contains(name)) && s.Place == place).OrderByDescending(a => a.AddDate).ToPagedList(id, size);
                }
                return new OperationResult(OperationResultType.Success, "ok", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetHomeImageList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }

        /// <summary>
        /// 获取所有显示
        /// </summary>
        /// <returns></returns>
        public virtual OperationResult GetHomeImageShow()
        {
            try
            {
                var list = new List<HomeImages>();
                // Returns every image whose IsDeleted flag is true, newest first, as a full list
                // with no paging or name filter.
                list = HomeImages.Where(s => s.IsDeleted == true).OrderByDescending(a => a.AddDate).ToList();
                return new OperationResult(OperationResultType.Success, "ok", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetHomeImageList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }

        /// <summary>
        /// 获取所有显示
        /// </summary>
        /// <returns></returns>
        public virtual OperationResult GetHomeImageShow(int terminal)
        {
            try
            {
                var list = new List<HomeImages>();
                // Same as the parameterless overload, but also requires an exact TerminalNum
                // match.
                list = HomeImages.Where(s => s.IsDeleted == true && s.TerminalNum == terminal).OrderByDescending(a => a.AddDate).ToList();
                return new OperationResult(OperationResultType.Success, "ok", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetHomeImageList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }
        #endregion

        #region SEO管理
        /// <summary>
        /// 根据类型获取所有SEO信息列表
        /// </summary>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pagesize">每页显示条数</param>
        /// <param name="name">SEO名称</param>
        /// <returns></returns>
        public virtual OperationResult GetSeoList(int pageIndex, int pagesize, string name, int Location)
        {
            try
            {
                List<SEO> list = new List<SEO>();
                // Location -1 selects all locations, and any other value must match exactly. With
                // name "meta" and Location 3, only entries at location 3 whose Name contains meta
                // are paged; with Location -1 the same name searches every location.
                if (Location == -1)
                {
                    if (!string.IsNullOrEmpty(name))
                    {
                        list = Seos.Where(m => m.Name.Contains(name)).OrderByDescending(s => s.AddDate).ToPagedList(pageIndex, pagesize);
                    }
                    else
                    {
                        // With no name and no location, every SEO entry is paged, newest AddDate
                        // first.
                        list = Seos.OrderByDescending(s => s.AddDate).ToPagedList(pageIndex, pagesize);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(name))
                    {
                        list = Seos.Where(m => m.Name.Contains(name) && m.Location == Location).OrderByDescending(s => s.AddDate).ToPagedList(pageIndex, pagesize);
                    }
                    else
                    {
                        list = Seos.Where(m => m.Location == Location).OrderByDescending(s => s.AddDate).ToPagedList(pageIndex, pagesize);
                    }
                }
                return new OperationResult(OperationResultType.Success, "查询成功", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetSeoList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "未查询到结果");
        }

        /// <summary>
        /// 添加/更新SEO信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public OperationResult AddSeo(SEO model)
        {
            // An Id above zero means an existing row to update, and anything else is inserted: Id
            // 0 inserts, Id 12 updates. There is no try block, so repository exceptions reach the
            // caller.
            int result = 0;
            if (model.Id > 0)
            {
                result = SEORepository.Update(model);
            }
            else
            {
                result = SEORepository.Insert(model);
            }

            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 通过Id 获取SEO信息
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public SEO GetSeoById(int Id)
        {
            // Returns the entity itself rather than an OperationResult, with no try block.
            // Whatever GetByKey yields for a missing key is passed straight to the caller.
            return this.SEORepository.GetByKey(Id);
        }

        /// <summary>
        /// 删除SEO信息
        /// </summary>
        /// <param name="Id">SEO ID</param>
        /// <returns></returns>
        public OperationResult DelSeo(int Id)
        {
            try
            {
                // Deletes one entry by key. A zero return gives the Error description, while an
                // exception is logged and gives the fixed delete-failed text below.
                var result = this.SEORepository.Delete(Id);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
                else
                    return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
            catch (Exception ex)
            {
                Logger.Debug("DelSeo" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "删除失败");
        }

        /// <summary>
        /// 删除多个seo信息
        /// </summary>
        /// <param name="Ids"></param>
        /// <returns></returns>
        public OperationResult DelSeo(int[] Ids)
        {
            try
            {
                // Array overload of DelSeo: one repository call for all ids, with the same result
                // mapping as the single-id delete.
                var result = this.SEORepository.Delete(Ids);
                if (result > 0)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
                }
                else
                    return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
            }
            catch (Exception ex)
            {
                Logger.Debug("DelSeo" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "删除失败");
        }

        /// <summary>
        /// SEO状态修改
        /// </summary>
        /// <param name="Keys"></param>
        /// <param name="isenbale"></param>
        /// <returns></returns>
        public OperationResult SeoEdit(List<int> Keys, bool isenbale)
        {
            // Status changes are credited to a fixed platform operator, with user id 1 and the
            // loopback address, because no operator is passed in.
            OperationInfo operation = new OperationInfo() { OperationUser = 1, Ip = "127.0.0.1", UserName = "平台系统", RealName = "平台系统" };
            // Stays null when Keys is empty, so the method then returns Error without touching any
            // row.
            OperationResult result = null;
            foreach (var id in Keys)
            {
                // Each id gets its own property list that sets IsDeleted to the isenbale flag and
                // Id to that same id. The list is then run through UpdateSeo, which loads and
                // saves that row.
                var modification = new List<UpdateProperty>();
                modification.Add(new UpdateProperty() { Name = "IsDeleted", Value = isenbale });
                modification.Add(new UpdateProperty() { Name = "Id", Value = id });
                result = this.UpdateSeo(id, modification, operation);
            }
            if (result != null && result.ResultType == OperationResultType.Success)
            {
                return new OperationResult(OperationResultType.Success, "修改成功");
            }
            return new OperationResult(OperationResultType.Error, "修改失败");
        }

        /// <summary>
        /// 更新SEO信息
        /// </summary>
        /// <param name="id">唯一键</param>
        /// <param name="propertys">要更新的属性</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult UpdateSeo(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            // Single throws when the id matches no entry or more than one. The catch logs it and
            // returns Error, which SeoEdit then sees as a failed result.
            try
            {
                //找到要更新的模块
                var model = this.Seos.Single(s => s.Id == id);
                //替换模块
                if (model != null)
                {
                    // The entry returned by SetValue for the given pairs goes to the whole-model
                    // UpdateSeo.
                    SEO newmodel = model.SetValue(propertys);
                    //更新
                    return UpdateSeo(newmodel, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateContent" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 更新SEO信息
        /// </summary>
        /// <param name="model">模块信息</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult UpdateSeo(SEO model, OperationInfo operation)
        {
            // Unlike UpdateNavigation, no operation log row is written here. Only the repository
            // count decides Success or Error.
            var result = SEORepository.Update(model);
            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 获取指定的SEO类型
        /// </summary>
        /// <returns></returns>
        public IList<SEO> GelAllSeos(bool IsDeleted, int Location)
        {
            // Exact match on both the IsDeleted flag and Location, with no -1 wildcard as in
            // GetSeoList. The list is unpaged and the query has no try block.
            return Seos.Where(M => M.IsDeleted == IsDeleted && M.Location == Location).ToList();
        }
        #endregion

        #region app 首页图片
        //app 获取首页图片信息、新增、修改、删除
        /// <summary>
        /// 根据key获取资料
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult GetAppHomeImageById(int key)
        {
            // Same lookup pattern as the other by-key methods, over the app home image repository:
            // a null entity or an exception gives QueryNull.
            try
            {
                var model = this.AppHomeImagesRepository.GetByKey(key);
                if (model != null)
                {
                    return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), model);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAppHomeImageById:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.QueryNull, OperationResultType.QueryNull.ToDescription());
        }

        /// <summary>
        /// 插入首页图片
        /// </summary>
        /// <param name="model">模块信息</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult InsertAppHomeImage(AppHomeImages model, OperationInfo operation)
        {
            // App image writes add no operation log row. The repository return decides the result,
            // and exceptions reach the caller.
            var result = this.AppHomeImagesRepository.Insert(model);

            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 更新首页图片
        /// </summary>
        /// <param name="model">模块信息</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult UpdateAppHomeImage(AppHomeImages model, OperationInfo operation)
        {
            // The whole app image record is written. The update-by-id overload below passes its
            // modified model here.
            var result = AppHomeImagesRepository.Update(model);

            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription());
            }
            else
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 更新首页图片模块信息
        /// </summary>
        /// <param name="id">唯一键</param>
        /// <param name="propertys">要更新的属性</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult UpdateAppHomeImage(int id, List<UpdateProperty> propertys, OperationInfo operation)
        {
            // Single throws unless exactly one app image has this id. The catch turns that into a
            // logged Error result.
            try
            {
                //找到要更新的模块
                var model = this.AppHomeImages.Single(s => s.Id == id);
                //替换模块
                if (model != null)
                {
                    // SetValue receives the property pairs, and the app image it returns is saved
                    // through the whole-model overload.
                    AppHomeImages newmodel = model.SetValue(propertys);
                    //更新
                    return UpdateAppHomeImage(newmodel, operation);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("UpdateAppHomeImage:" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription());
        }

        /// <summary>
        /// 删除首页图片
        /// </summary>
        /// <param name="model">模块信息</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult DeleteAppHomeImage(AppHomeImages model, OperationInfo operation)
        {
            // As with the web image deletes, plain text success or failure messages are placed in
            // the result data.
            var result = this.AppHomeImagesRepository.Delete(model);
            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "删除成功");
            }
            else
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "删除失败");
        }

        /// <summary>
        /// 删除首页图片
        /// </summary>
        /// <param name="ids">首页图片Id编号</param>
        /// <param name="operation">管理员信息</param>
        /// <returns>操作结果</returns>
        public virtual OperationResult DeleteAppHomeImage(List<int> ids, OperationInfo operation)
        {
            // Batch delete by ids in one repository call, with batch-specific messages.
            var result = this.AppHomeImagesRepository.Delete(ids);
            if (result > 0)
            {
                return new OperationResult(OperationResultType.Success, OperationResultType.Success.ToDescription(), "批量删除成功");
            }
            else
                return new OperationResult(OperationResultType.Error, OperationResultType.Error.ToDescription(), "批量删除失败");
        }

        /// <summary>
        /// 获取所有首页图片
        /// </summary>
        /// <param name="id">当前页</param>
        /// <param name="size">每页显示条数</param>
        /// <param name="name">首页图片名称</param>
        /// <returns></returns>
        public virtual OperationResult GetAppHomeImageList(int id, int size, string name)
        {
            try
            {
                var list = new List<AppHomeImages>();
                if (string.IsNullOrEmpty(name))
                {
                    // The Id > 0 condition keeps rows with a positive key. The unfiltered branch
                    // pages every app image, newest AddDate first.
                    list = AppHomeImages.Where(s => s.Id > 0).OrderByDescending(a => a.AddDate).ToPagedList(id, size);
                }
                else
                {
                    list = AppHomeImages.Where(s => s.Name.Contains(name) || s.Url.Contains(name)).OrderByDescending(a => a.AddDate).ToPagedList(id, size);
                }
                return new OperationResult(OperationResultType.Success, "ok", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAppHomeImageList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }

        /// <summary>
        /// Filters by exact Place on both branches; the query is the same as the one in
        /// GetAppHomeImageListByPlace.
        /// </summary>
        public virtual OperationResult GetAppHomeImageList(int id, int size, string name, int place)
        {
            try
            {
                var list = new List<AppHomeImages>();
                if (string.IsNullOrEmpty(name))
                {
                    list = AppHomeImages.Where(s => s.Id > 0 && s.Place == place).OrderByDescending(a => a.AddDate).ToPagedList(id, size);
                }
                else
                {
                    // The grouped Contains calls keep the Place filter applied to both Name and
                    // Url matches, since && would otherwise bind only to the Url test.
                    list = AppHomeImages.Where(s => (s.Name.Contains(name) || s.Url.Contains(name)) && s.Place == place).OrderByDescending(a => a.AddDate).ToPagedList(id, size);
                }
                return new OperationResult(OperationResultType.Success, "ok", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetHomeImageList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }


        /// <summary>
        /// 获取所有首页图片
        /// </summary>
        /// <param name="id">当前页</param>
        /// <param name="size">每页显示条数</param>
        /// <param name="name">首页图片名称</param>
        /// <param name="place">图片放置位置</param>
        /// <returns></returns>
        public virtual OperationResult GetAppHomeImageListByPlace(int id, int size, string name, int place)
        {
            try
            {
                var list = new List<AppHomeImages>();
                if (string.IsNullOrEmpty(name))
                {
                    // Place-restricted paging: with place 2, page 1 and size 4, the four newest
                    // app images at place 2 are returned.
                    list = AppHomeImages.Where(s => s.Id > 0 && s.Place == place).OrderByDescending(a => a.AddDate).ToPagedList(id, size);
                }
                else
                {
                    list = AppHomeImages.Where(s => (s.Name.Contains(name) || s.Url.Contains(name)) && s.Place == place).OrderByDescending(a => a.AddDate).ToPagedList(id, size);
                }
                return new OperationResult(OperationResultType.Success, "ok", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetHomeImageList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }

        /// <summary>
        /// 获取所有显示
        /// </summary>
        /// <returns></returns>
        public virtual OperationResult GetAppHomeImageShow()
        {
            try
            {
                var list = new List<AppHomeImages>();
                // App images have no terminal filter. The show list is every row whose IsDeleted
                // flag is true, newest AddDate first, loaded in full without paging.
                list = AppHomeImages.Where(s => s.IsDeleted == true).OrderByDescending(a => a.AddDate).ToList();
                return new OperationResult(OperationResultType.Success, "ok", list);
            }
            catch (Exception ex)
            {
                Logger.Debug("GetAppHomeImageList" + ex.ToString());
            }
            return new OperationResult(OperationResultType.Error, "error");
        }

        #endregion
    }
}
