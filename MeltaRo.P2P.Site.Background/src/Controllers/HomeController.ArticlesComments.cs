/*
 * Serves the admin back-office pages for modules, articles, project comments, SEO entries and the
 * home carousel. Each list action asks a site service for one page of rows, casts the service
 * result's AppendData to the list type, and returns a partial view for Ajax requests or the full
 * view otherwise. The POST list actions first parse a comma-separated ids field, then run a batch
 * delete or status change depending on type, and finally reload the page so the response shows the
 * result. The small JSON actions act on one row and return the service's OperationResult, or 1/0
 * in the case of Contentsedit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Data.Model;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.Contents;
using MeltaRo.P2P.Data.Model.UIs;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models;
using MeltaRo.P2P.Site.Models.Background.Contents;

namespace MeltaRo.P2P.Site.Background.Controllers
{
	/// <summary>
	/// 首页控制器
	/// </summary>
	public partial class HomeController : BaseController
	{
		#region 模块配置

		/// <summary>
		/// 模块配置
		/// </summary>
		/// <param name="id">编号</param>
		/// <returns></returns>
		public ActionResult Modules(int id = 1)
		{
			ViewBag.Title = "模块配置";
			ViewBag.Tab = "Modules";
			// The page comes from id, the page size is fixed at 10 and the name filter is empty;
			// the `as` cast gives the view a null model if AppendData is not a List<Module>.
			List<Module> modules = _IAccountAdminSiteService.GetModules(id, 10, "").AppendData as List<Module>;

			// Ajax calls get only the _Modules partial, so the list area can be reloaded without
			// rebuilding the whole page.
			if (Request.IsAjaxRequest()) return PartialView("_Modules", modules);
			return View(modules);
		}

		/// <summary>
		/// 模块配置
		/// </summary>
		/// <returns></returns>
		[HttpPost]
		public ActionResult Modules(int pageSize = 10, int type = 0, string name = "", int id = 1, string ids = "", int pageIndex = 1)
		{
			ViewBag.Title = "模块配置";
			ViewBag.Tab = "Modules";
			//设置数据分页页数
			if (pageIndex > id)
			{
				// The larger of id and pageIndex becomes the page to load. For example, id=1 and
				// pageIndex=3 load page 3, while id=4 and pageIndex=2 keep page 4.
				id = pageIndex;
			}
			//如果用户选择删除操作或者修改操作
			if (!string.IsNullOrEmpty(ids))
			{
				// Entries that fail int.TryParse are dropped without error, so "4,x,7" becomes
				// [4,7]. If nothing parses, neither branch below calls the service.
				string[] arryIds = ids.Split(',');
				List<int> arry = new List<int>();
				foreach (string item in arryIds)
				{
					int s = 0;
					if (int.TryParse(item, out s))
						arry.Add(s);
				}
				// A type of 0 deletes, and any other value activates the selected modules with
				// true.
				if (type == 0)
				{
					//判断如果存在数据 则执行删操作
					if (arry.Count() > 1)
					{
						// Two or more ids use the list overload and exactly one id uses the
						// single-id overload.
						_IAccountAdminSiteService.DeleteModule(arry);
					}
					else if (arry.Count() == 1)
					{
						_IAccountAdminSiteService.DeleteModule(arry[0]);
					}
				}
				else
				{
					if (arry.Count() > 1)
						_IAccountAdminSiteService.ModuleActivate(arry, true);
					else if (arry.Count() == 1)
						_IAccountAdminSiteService.ModuleActivate(arry[0], true);
				}
			}
			// The list is reloaded after any delete or activation so the returned page reflects
			// the change.
			List<Module> modules = _IAccountAdminSiteService.GetModules(id, pageSize, name).AppendData as List<Module>;
			if (Request.IsAjaxRequest()) return PartialView("_Modules", modules);
			return View(modules);
		}
		#endregion

		#region 文章管理
		/// <summary>
		/// 文章管理
		/// </summary>
		/// <returns></returns>
		[Authorize]
		public ActionResult Contents(int page = 1, ContensModel model = null)
        {
            ViewBag.Tab = "Contents";
            // The DomainFrontPath app setting must exist, otherwise calling ToString on the
            // missing value throws a NullReferenceException.
            ViewBag.adminPath = ConfigurationManager.AppSettings["DomainFrontPath"].ToString();

            // model may be null when nothing binds and is passed to the search as is; the page
            // size is fixed at 10.
            List<Content> Contents = _IContentsSiteService.ContentsSearch(page, "", 10, model).AppendData as List<Content>;
            if (Request.IsAjaxRequest()) return PartialView("_Contents", Contents);
            return View(Contents);
        }

        #endregion

        #region 评论管理
        /// <summary>
        /// 项目评论管理
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult Comment(int page = 1, ContensModel model = null)
        {
            ViewBag.Tab = "Comment";
            ViewBag.adminPath = ConfigurationManager.AppSettings["DomainFrontPath"].ToString();

            // The status filter -2 is the same value the POST overload uses as its statusValue
            // default, so the first load and an unfiltered post ask for the same rows.
            object ContentsComment = _ZCSiteService.GetProjectCommentList(page, 10, "",-2).AppendData;
            if (Request.IsAjaxRequest()) return PartialView("_Comment", ContentsComment);
            return View(ContentsComment);
        }

        /// <summary>
        /// 项目评论管理
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult Comment(int pageSize = 10, int statusValue = -2, int type = 0, string name = "", int id = 1, string ids = "", int pageindex = 1)
        {
            ViewBag.Tab = "Comment";

            //如果用户选择删除操作或者修改操作
            if (!string.IsNullOrEmpty(ids))
            {
                // As in Modules, entries that are not integers are skipped.
                string[] arryIds = ids.Split(',');
                List<int> arry = new List<int>();
                foreach (string item in arryIds)
                {
                    int s = 0;
                    if (int.TryParse(item, out s))
                        arry.Add(s);
                }
                // A type of 0 deletes and any other value sets status 1. Unlike Modules, the list
                // is passed as is, even when it holds one id or none.
                if (type == 0)
                {
                    _ZCSiteService.CommentDelete(arry);
                }
                else
                {
                    _ZCSiteService.CommentEditStatus(arry, 1);
                }
            }

            // The page number comes from id, and statusValue filters the rows.
            object ContentsComment = _ZCSiteService.GetProjectCommentList(id, pageSize, "", statusValue).AppendData;
            if (Request.IsAjaxRequest()) return PartialView("_Comment", ContentsComment);
            return View(ContentsComment);
        }

        /// <summary>
        /// 查看评论详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult CommentShow(int id)
        {
            // If the lookup does not return a ProjectComment, the view receives null.
            ProjectComment Content = _ZCSiteService.GetCommentById(id).AppendData as ProjectComment;
            
            return View(Content);
        }

        /// <summary>
        /// 项目评论修改
        /// </summary>
        /// <returns></returns>
        public JsonResult Commentedit(int id, int statu)
        {
            // The single id is wrapped in a list to reuse the batch CommentEditStatus. Here the
            // status is taken from statu, whereas the batch POST always sets 1.
            List<int> ids = new List<int>();
            ids.Add(id);
            OperationResult result = _ZCSiteService.CommentEditStatus(ids, statu);
            return Json(result);
        }

        /// <summary>
        /// 项目评论删除
        /// </summary>
        /// <returns></returns>
        public JsonResult CommentDelete(ProjectComment model)
        {
            // Id goes through ToString and int.Parse, which throws FormatException if it is not an
            // integer; the delete call itself receives the whole model.
            int id = int.Parse(model.Id.ToString());
            OperationResult result = _ZCSiteService.CommentDelete(model);
            return Json(result);
        }
        #endregion

        #region Seo管理
        /// <summary>
		/// Seo管理
		/// </summary>
		/// <returns></returns>
		[Authorize]
		public ActionResult SeoView(int page = 1, int pageSize=10)
        {
            ViewBag.Tab = "SeoView";
            ViewBag.adminPath = ConfigurationManager.AppSettings["DomainFrontPath"].ToString();

            // Location filter -1 is the same value the Seos POST sends when LocationValue is not
            // positive.
            List<SEO> SeoViews = _IUISiteService.GetSeoList(page, pageSize, "", -1).AppendData as List<SEO>;
            if (Request.IsAjaxRequest()) return PartialView("_SeoView", SeoViews);
            return View(SeoViews);
        }

        #endregion

        #region 文章管理

        /// <summary>
        /// 文章管理
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult Contents(int pageSize = 10, int TerminalValue = 0, int type = 0, string name = "", int id = 1, string ids = "", int pageindex = 1)
        {
            ViewBag.Tab = "Contents";
            //如果用户选择删除操作或者修改操作
            if (!string.IsNullOrEmpty(ids))
            {
                string[] arryIds = ids.Split(',');
                // Article ids are Guids, and strings that fail Guid.TryParse are skipped.
                List<Guid> arry = new List<Guid>();
                foreach (string item in arryIds)
                {
                    Guid s = new Guid();
                    if (Guid.TryParse(item, out s))
                        arry.Add(s);
                }
                // A type of 0 deletes and any other value sets status 1; both branches do nothing
                // when no valid Guid was parsed.
                if (type == 0)
                {
                    if (arry.Count() > 0)
                        _IContentsSiteService.ContentDelete(arry);
                }
                else
                {
                    if (arry.Count > 0)
                    {
                        _IContentsSiteService.ContentEdit(arry, 1);
                    }
                }

            }
            // A positive TerminalValue selects the search overload that takes a terminal filter.
            // Both branches pass a fresh ContensModel, so only name, id and pageSize shape the
            // results.
            if (TerminalValue > 0)
            {
                List<Content> Contents = _IContentsSiteService.ContentsSearch(id, TerminalValue, name, pageSize, new ContensModel()).AppendData as List<Content>;
                if (Request.IsAjaxRequest()) return PartialView("_Contents", Contents);
                return View(Contents);
            }
            else
            {
                List<Content> Contents = _IContentsSiteService.ContentsSearch(id, name, pageSize, new ContensModel()).AppendData as List<Content>;
                if (Request.IsAjaxRequest()) return PartialView("_Contents", Contents);
                return View(Contents);
            }
            
        }



        /// <summary>
        /// SEO管理
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult Seos(int pageSize = 10, int LocationValue = 0, int type = 0, string name = "", int id = 1, string ids = "", int pageindex = 1)
        {
            //如果用户选择删除操作或者修改操作
            if (!string.IsNullOrEmpty(ids))
            {
                // SEO ids are integers, and entries that fail to parse are skipped.
                string[] arryIds = ids.Split(',');
                List<int> arry = new List<int>();
                foreach (string item in arryIds)
                {
                    int s = 0;
                    if (int.TryParse(item, out s))
                        arry.Add(s);
                }
                // A type of 0 deletes the ids passed as an array, and any other value calls
                // SeoEdit with true.
                if (type == 0)
                {
                    if (arry.Count() > 0)
                        _IUISiteService.DelSeo(arry.ToArray());
                }
                else
                {
                    if (arry.Count > 0)
                    {
                        _IUISiteService.SeoEdit(arry, true);
                    }
                }
            }
            // A positive LocationValue filters by location, and otherwise -1 is sent as in
            // SeoView. The page number here comes from pageindex, while the Contents and Comment
            // posts take it from id.
            if (LocationValue > 0)
            {
                List<SEO> Seos = _IUISiteService.GetSeoList(pageindex, pageSize, name, LocationValue).AppendData as List<SEO>;
                if (Request.IsAjaxRequest()) return PartialView("_SeoView", Seos);
                return View(Seos);
            }
            else
            {
                List<SEO> Seos = _IUISiteService.GetSeoList(pageindex, pageSize, name, -1).AppendData as List<SEO>;
                if (Request.IsAjaxRequest()) return PartialView("_SeoView", Seos);
                return View(Seos);
            }

        }

        /// <summary>
        /// 文章删除
        /// </summary>
        /// <returns></returns>
        public JsonResult ContentsDelete(ContensModel model)
        {
            // Id is turned into a string and parsed, so a value that is not in Guid format throws.
            Guid id = Guid.Parse(model.Id.ToString());
            OperationResult result = _IContentsSiteService.ContentDelete(id);
            return Json(result);
        }

        /// <summary>
        /// 清除SEO缓存
        /// </summary>
        /// <returns></returns>
        public JsonResult SeoUpdateCache()
        {
            // The "All-SEO" entry is removed from the process-wide HttpRuntime cache if present.
            // Success is returned either way.
            if (HttpRuntime.Cache["All-SEO"] != null)
            {
                HttpRuntime.Cache.Remove("All-SEO");
            }
            OperationResult result = new OperationResult(OperationResultType.Success);
            return Json(result);
        }

        /// <summary>
        /// Seo列表删除
        /// </summary>
        /// <returns></returns>
        public JsonResult SeoDelete(SEO model)
        {
            // Only model.Id is used for the delete.
            OperationResult result = _IUISiteService.DelSeo(model.Id);
            return Json(result);
        }

        public JsonResult SeoSedit(int id, bool statu)
        {


            return null;
        }


        /// <summary>
        /// 文章修改
        /// </summary>
        /// <returns></returns>
        public JsonResult Contentsedit(string id, int statu)
        {
            if (!string.IsNullOrEmpty(id))
            {
                // A null or empty id returns 0 without calling the service, and a malformed id
                // makes the Guid constructor throw FormatException.
                Guid guid = new Guid(id);
                OperationResult result = _IContentsSiteService.ContentEdit(guid, statu);
                // The OperationResult is reduced to 1 for Success and 0 for any other outcome,
                // unlike Commentedit, which returns the whole result.
                if (result.ResultType == OperationResultType.Success)
                {
                    return Json(1);
                }
            }
            return Json(0);
        }
        #endregion

        #region 首页轮播管理
        /// <summary>
        /// 首页轮播
        /// </summary>
        /// <returns></returns>
        [Authorize]
        public ActionResult HomeImage(int id = 1)
        {
            ViewBag.Title = "首页轮播列表";
            ViewBag.Tab = "HomeImage";

            // The page comes from id, the page size is fixed at 10 and the name filter is empty; a
            // non-matching AppendData type becomes null.
            List<HomeImages> homeimages = _IUISiteService.GetHomeImages(id, 10, "").AppendData as List<HomeImages>;

            if (Request.IsAjaxRequest()) return PartialView("_HomeImage", homeimages);
            return View(homeimages);
        }
        #endregion

    }
}
