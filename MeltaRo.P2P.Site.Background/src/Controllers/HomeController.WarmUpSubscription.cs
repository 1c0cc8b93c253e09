/*
 * Lists crowdfunding projects for admin review pages: pre-heat, Manbiao check, Manbiao check
 * failures and first-check failures. Each GET action fetches page id from _ZCSiteService with 10
 * rows and no name filter. Each POST action takes a page size, a name filter and a comma-separated
 * ids string. It acts on the selected projects (deleting them, or changing their state) before
 * fetching the list again. Every fetched list goes through GetIndustryName, which fills ProjectDes
 * from ProjectType. Ajax requests get the matching partial view, and other requests get the full
 * view with the same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using MeltaRo.P2P.Data.Model;
using Webdiyer.WebControls.Mvc;
using System.ComponentModel.Composition;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Data.Model.Zc;

namespace MeltaRo.P2P.Site.Background.Controllers
{
    public partial class HomeController : BaseController
    {
        #region 预热项目(Main124)

        /// <summary>
        /// 预热项目页展示
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult PreHot(int id = 1)
        {
            //众筹预热项目列表
            List<ZCProjects> list;

            ViewBag.Title = "预热项目";
            
            // Every action in this file sets the same Tab value "Check".
            ViewBag.Tab = "Check";

            // The service result carries the page in AppendData, which is cast to List<ZCProjects>
            // for the view.
            list = _ZCSiteService.GetPreProjectList(id, 10, "").AppendData as List<ZCProjects>;

            foreach (var v in list)
            {
                // ProjectDes is overwritten with the industry name. A project whose ProjectType is
                // null or not positive gets an empty string.
                v.ProjectDes = GetIndustryName(v.ProjectType);
            }
            
            // Ajax requests receive only the _PreHot partial. Other requests get the full view
            // built from the same list.
            if (Request.IsAjaxRequest())
                return PartialView("_PreHot", list);

            return View(list);
        }

        [HttpPost]
        public ActionResult PreHot(int pageSize = 10, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            //设置ViewBag参数
            ViewBag.Title = "预热项目";

            ViewBag.Tab = "Check";

            // The larger of the route id and the posted pageIndex picks the page. For example,
            // id=1 with pageIndex=3 gives page 3, while id=4 with pageIndex=1 stays on page 4.
            if (pageIndex > id)
            {
                id = pageIndex;
            }

            if (!string.IsNullOrEmpty(ids))
            {
                // A value like "3,x,7" splits into three entries. Entries that do not parse as int
                // are skipped, leaving [3, 7].
                var aids = ids.Split(',');
                
                var aaids = new List<int>();
                
                foreach (var i in aids)
                {
                    int aid;

                    if (int.TryParse(i, out aid))
                        aaids.Add(aid);
                }

                // Two or more ids use the list overload of DeleteProject, and exactly one id uses
                // the single-id overload. When no entry parses, nothing is deleted. Deletion runs
                // before the list is fetched below.
                if (aaids.Count() > 1)
                    _ZCSiteService.DeleteProject(aaids);
                else if (aaids.Count() == 1)
                    _ZCSiteService.DeleteProject(aaids[0]);
            }


            //众筹预热项目列表
            List<ZCProjects> list = _ZCSiteService.GetPreProjectList(id, pageSize, name).AppendData as List<ZCProjects>;

            for (int i = 0; i < list.Count; i++)
            {
                // Same decoration as the GET action: ProjectDes is filled from ProjectType for
                // each project on the fetched page.
                list[i].ProjectDes = GetIndustryName(list[i].ProjectType);
            }

            if (Request.IsAjaxRequest())
                return PartialView("_PreHot", list);

            return View(list);
        }

        /// <summary>
        /// 获取项目类别对应的类名
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public string GetIndustryName(int? pid)
        {
            // Stays empty unless the lookup below runs.
            string name = "";
            // For a null int?, the lifted comparison pid > 0 is false. So null, 0 and negative
            // values all skip the service call and return "".
            if (pid > 0)
            {
                name = _ZCSiteService.GetIndustryName(pid);
            }
            return name;
        }

        #endregion

        #region 芒果报名审核页面(Main125)

        /// <summary>
        /// 芒果报名审核页面
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult ManbiaoCheck(int id = 1)
        {
            //众筹芒果报名审核项目列表
            List<ZCProjects> list;
            ViewBag.Title = "预热项目";
            ViewBag.Tab = "Check";

            // Same flow as PreHot, but the page comes from GetManbiaoCheckList and renders the
            // _ManbiaoCheck views.
            list = _ZCSiteService.GetManbiaoCheckList(id, 10, "").AppendData as List<ZCProjects>;

            for (int i = 0; i < list.Count; i++)
            {
                list[i].ProjectDes = GetIndustryName(list[i].ProjectType);
            }
            
            if (Request.IsAjaxRequest())
                return PartialView("_ManbiaoCheck", list);

            return View(list);
        }

        [HttpPost]
        public ActionResult ManbiaoCheck(int pageSize = 10, int type = -1, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "预热项目";
            ViewBag.Tab = "Check";

            // The page is chosen as in PreHot: the larger of id and pageIndex wins.
            if (pageIndex > id)
            {
                id = pageIndex;
            }

            if (!string.IsNullOrEmpty(ids))
            {
                var aids = ids.Split(',');

                var aaids = new List<int>();

                foreach (var i in aids)
                {
                    int aid;

                    if (int.TryParse(i, out aid))
                        aaids.Add(aid);
                }

                // Only type == 1 acts on the ids, passing them to ProjectStateMan with state 5.
                // Several ids use the list overload and one id uses the single overload. With the
                // default type of -1 or any other value, the ids are parsed but ignored, and the
                // page is only re-listed.
                if (type == 1)
                {
                    if (aaids.Count() > 1)
                        _ZCSiteService.ProjectStateMan(aaids, 5);
                    else if (aaids.Count() == 1)
                        _ZCSiteService.ProjectStateMan(aaids[0], 5);
                }
            }


            //众筹芒果报名审核项目列表
            List<ZCProjects> list = _ZCSiteService.GetManbiaoCheckList(id, pageSize, name).AppendData as List<ZCProjects>;

            for (int i = 0; i < list.Count; i++)
            {
                list[i].ProjectDes = GetIndustryName(list[i].ProjectType);
            }

            if (Request.IsAjaxRequest())
                return PartialView("_ManbiaoCheck", list);

            return View(list);
        } 

        #endregion
        #region 芒果报名审核不通过

        /// <summary>
        /// 芒果报名审核不通过
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult ManbiaoCheckFail(int id = 1)
        {
            //众筹芒果报名审核不通过项目列表
            List<ZCProjects> list;
            ViewBag.Title = "预热项目";
            
            ViewBag.Tab = "Check";

            // Same paging and decoration as the other GET actions, using the
            // GetManbiaoCheckFailList page and the _ManbiaoCheckFail views.
            list = _ZCSiteService.GetManbiaoCheckFailList(id, 10, "").AppendData as List<ZCProjects>;

            for (int i = 0; i < list.Count; i++)
            {
                list[i].ProjectDes = GetIndustryName(list[i].ProjectType);
            }
            
            if (Request.IsAjaxRequest())
                return PartialView("_ManbiaoCheckFail", list);

            return View(list);
        }

        [HttpPost]
        public ActionResult ManbiaoCheckFail(int pageSize = 10, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "预热项目";
            ViewBag.Tab = "Check";

            if (pageIndex > id)
            {
                id = pageIndex;
            }

            if (!string.IsNullOrEmpty(ids))
            {
                var aids = ids.Split(',');

                var aaids = new List<int>();

                foreach (var i in aids)
                {
                    int aid;

                    if (int.TryParse(i, out aid))
                        aaids.Add(aid);
                }

                // This page has no type flag, so any parsable ids are deleted. The overload is
                // chosen by count, as in PreHot.
                if (aaids.Count() > 1)
                    _ZCSiteService.DeleteProject(aaids);
                else if (aaids.Count() == 1)
                    _ZCSiteService.DeleteProject(aaids[0]);
            }


            //众筹芒果报名审核不通过项目列表
            List<ZCProjects> list = _ZCSiteService.GetManbiaoCheckFailList(id, pageSize, name).AppendData as List<ZCProjects>;

            for (int i = 0; i < list.Count; i++)
            {
                list[i].ProjectDes = GetIndustryName(list[i].ProjectType);
            }

            if (Request.IsAjaxRequest())
                return PartialView("_ManbiaoCheckFail", list);

            return View(list);
        } 

        #endregion

        #region (一审)发布未通过

        /// <summary>
        /// (一审)发布未通过
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult FirstCheckFail(int id = 1)
        {
            //众筹一审未通过项目列表
            List<ZCProjects> list;
            ViewBag.Title = "预热项目";
            
            ViewBag.Tab = "Check";

            // The first-check failure list is fetched like the other GET pages: page id, 10 rows,
            // no name filter.
            list = _ZCSiteService.GetFirstCheckFailList(id, 10, "").AppendData as List<ZCProjects>;

            for (int i = 0; i < list.Count; i++)
            {
                list[i].ProjectDes = GetIndustryName(list[i].ProjectType);
            }
            
            // Ajax requests get the _FirstCheckFail partial; other requests get the full view.
            if (Request.IsAjaxRequest())
                return PartialView("_FirstCheckFail", list);

            return View(list);
        }

        #endregion
    }
}
