/*
 * Serves the admin pages for article categories by passing requests to the injected
 * content-category service and returning views, partial views or JSON. Listing actions page
 * through categories with a fixed or posted page size and return the partial `_CategoryShow` for
 * AJAX calls. The listing POST can first bulk-delete or bulk-edit a comma-separated id list before
 * it re-queries. Add and edit share one form: the GET sets a window title, and the POST uses that
 * same title text to choose which service call to make.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.ComponentModel.Composition;
using MeltaRo.P2P.Data.Model.Contents;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models.Background.Contents;

namespace MeltaRo.P2P.Site.Background.Controllers
{
    [Export]
    public class ContentsController : BaseController
    {
        /// <summary>
        /// Filled by MEF property import when the exported controller is composed; every action
        /// depends on it.
        /// </summary>
        [Import]
        protected IContentsSiteService _IContentsSiteService { get; set; }
        #region 文字内容
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// 文章类别管理
        /// </summary>
        [Authorize]
        public ActionResult CategoryShow(int id = 1)
        {
            ViewBag.Title = "文章类别";
            ViewBag.Tab = "CategoryShow";
            // The `as` cast yields null when AppendData is not a `List<ContentCategory>`, so the
            // view may receive a null model.
            List<ContentCategory> Categorys = _IContentsSiteService.CategorySearch(id, "", 10).AppendData as List<ContentCategory>;
            if (Request.IsAjaxRequest())
                return PartialView("_CategoryShow", Categorys);
            return View(Categorys);
        }

        [HttpPost]
        public ActionResult CategoryShow(int pageSize = 10, int type = 0, string name = "", string ids = "", int pageIndex = 1, int id = 1)
        {
            // A larger pageIndex replaces id as the page requested; for example, id=1 and
            // pageIndex=3 searches page 3.
            if (pageIndex > id)
            {
                id = pageIndex;
            }

            if (!string.IsNullOrEmpty(ids))
            {
                // Entries that fail to parse are skipped, so "4,x,7" gives [4, 7].
                string[] arrayids = ids.Split(',');
                List<int> listIds = new List<int>();
                foreach (string item in arrayids)
                {
                    int sid;
                    if (int.TryParse(item, out sid)) listIds.Add(sid);
                }
                // Type 0 deletes the parsed ids, and any other type passes them to CategoryEdit
                // with true. Neither runs when no id parsed.
                if (type == 0)
                {
                    if (listIds.Count() > 0) _IContentsSiteService.CategoryDelete(listIds);
                }
                else
                {
                    if (listIds.Count() > 0) _IContentsSiteService.CategoryEdit(listIds, true);
                }
            }

            List<ContentCategory> Categorys = _IContentsSiteService.CategorySearch(id, name, pageSize).AppendData as List<ContentCategory>;
            if (Request.IsAjaxRequest())
                return PartialView("_CategoryShow", Categorys);
            return View(Categorys);

        }
        /// <summary>
        /// 类别查询
        /// </summary>
        public JsonResult CategorySearch(CategoryModel model)
        {
            var res = _IContentsSiteService.CategorySearch(model);
            return Json(res.AppendData);
        }
        /// <summary>
        /// 类别状态修改
        /// </summary>
        [HttpPost]
        public JsonResult Categorystatuedit(int id, int statu, int type)
        {
            MeltaRo.P2P.Common.OperationResult res = null;
            // Only type 0 calls the service; any other type serializes a null result.
            if (type == 0)
            {
                res = _IContentsSiteService.CategoryStatusEdit(id, statu);
            }
            else if (type == 1)
            {

            }
            return Json(res);
        }

        /// <summary>
        /// 类别删除
        /// </summary>
        public JsonResult CategoryDelete(CategoryModel model)
        {
            // The single id is wrapped in a list so the bulk delete service can be reused.
            List<int> Ids = new List<int> { model.Id };
            var res = _IContentsSiteService.CategoryDelete(Ids);
            return Json(res);
        }
        /// <summary>
        /// 文章类别新增和修改
        /// </summary>
        [HttpGet]
        public ActionResult CategoryAdd(string Id)
        {
            ViewBag.Tab = "CategoryShow";
            var model = new CategoryModel();
            var categorys = _IContentsSiteService.CategorySearch(model);

            // The POST compares hid against this title and "类别修改" to decide between add and edit.
            ViewBag.window = "类别添加";
            ViewBag.hah = categorys.AppendData;

            if (Id != null)
            {
                ViewBag.window = "类别修改";
                // Convert.ToInt32 throws on a non-numeric Id.
                model.Id = Convert.ToInt32(Id);
                var category = _IContentsSiteService.CategorysearchbyId(model).AppendData as List<ContentCategory>;
                // The first element of the lookup supplies the model, and its ParentId preselects
                // the parent.
                ViewBag.category = category[0];
                ViewBag.id = category[0].ParentId;

                return View(category[0]);
            }
            else
            {

                return View(new ContentCategory());
            }
        }

        /// <summary>
        /// 文章类别新增和修改
        /// </summary>
        [HttpPost]
        public JsonResult CategoryAdd(CategoryModel model, string hid)
        {
            // The client address is stored on the model before either add or edit runs.
            model.Ip = this.Request.UserHostAddress;
            MeltaRo.P2P.Common.OperationResult res = null;
            // A hid that matches neither title leaves res null, and the action returns null JSON.
            if (hid == "类别添加")
            {
                res = _IContentsSiteService.CategoryAdd(model);
            }
            if (hid == "类别修改")
            {
                res = _IContentsSiteService.CategoryEdit(model);
            }

            return Json(res);
        }
        #endregion

        #region 文章管理

        /// <summary>
        /// Returns only the view; no data is loaded here.
        /// </summary>
        [HttpGet]
        public ActionResult Contentsshow()
        {
            return View();
        }

        #endregion
    }
}
