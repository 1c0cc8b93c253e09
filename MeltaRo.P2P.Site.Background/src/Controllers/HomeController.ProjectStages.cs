/*
 * Serves paged admin lists of ZCProjects for four stage views. Each GET action asks _ZCSiteService
 * for page id with ten rows and no name filter, then sets every row's ProjectDes from
 * GetIndustryName before rendering. The POST variants also take a page size, a name filter and a
 * comma-separated id list whose projects are deleted before the page is reloaded. AJAX requests
 * get the matching partial view so the list can be replaced in place, and other requests get the
 * full view. PreProject also attaches a booking count to each row and can narrow the page to
 * projects whose bidding window is still open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.ServiceModel;
using MeltaRo.P2P.Site.Background;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Site.Models;
using Webdiyer.WebControls.Mvc;

namespace MeltaRo.P2P.Site.Background.Controllers
{
    public partial class HomeController : BaseController
    {
        #region 筹资项目管理
        /// <summary>
        /// 筹资项目管理
        /// </summary>
        public ActionResult Projecteding(int id = 1)
        {
            ViewBag.Title = "筹资项目管理";
            ViewBag.Tab = "Project";
            // The service result carries its rows in AppendData, which is cast back to
            // List<ZCProjects>.
            IList<ZCProjects> m_List = _ZCSiteService.GetProjectedList(id, 10, "").AppendData as List<ZCProjects>;
            for (int i = 0; i < m_List.Count; i++)
            {
                // ProjectDes is overwritten with a display name derived from ProjectType, so views
                // show the industry name instead of the stored code.
                m_List[i].ProjectDes = GetIndustryName(m_List[i].ProjectType);
            }
            if (Request.IsAjaxRequest())
                return PartialView("_Projecteding", m_List);
            return View(m_List);
        }


        [HttpPost]
        public ActionResult Projecteding(int pageSize = 10, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "筹资项目管理";
            ViewBag.Tab = "Project";
            // The larger of id and pageIndex becomes the page to load. For example, id=1 and
            // pageIndex=3 loads page 3, while id=4 and pageIndex=2 keeps page 4.
            if (pageIndex > id)
            {
                id = pageIndex;
            }
            if (!string.IsNullOrEmpty(ids))
            {
                string[] lst_Id = ids.Split(',');
                List<int> lst = new List<int>();
                // Entries that fail int.TryParse are skipped, so "5,x,7" deletes only 5 and 7. An
                // input of "x" deletes nothing.
                foreach (string i in lst_Id)
                {
                    int _i;
                    if (int.TryParse(i, out _i))
                        lst.Add(_i);
                }
                // Two or more ids go to the list overload and exactly one goes to the single-id
                // overload. When nothing parses, no delete call is made.
                if (lst.Count() > 1)
                    _ZCSiteService.DeleteProject(lst);
                else if (lst.Count() == 1)
                    _ZCSiteService.DeleteProject(lst[0]);
            }
            // Rows are fetched after the deletions, so removed projects do not appear on the
            // returned page.
            IList<ZCProjects> m_List = _ZCSiteService.GetProjectedList(id, pageSize, name).AppendData as List<ZCProjects>;
            for (int i = 0; i < m_List.Count; i++)
            {
                m_List[i].ProjectDes = GetIndustryName(m_List[i].ProjectType);
            }
            if (Request.IsAjaxRequest())
                return PartialView("_Projecteding", m_List);
            return View(m_List);
        }

        #endregion

        #region 筹资成功项目项目管理
        /// <summary>
        /// 筹资项目管理
        /// </summary>
        public ActionResult Projected(int id = 1)
        {
            ViewBag.Title = "筹资项目管理";
            ViewBag.Tab = "Project";
            IList<ZCProjects> m_List = _ZCSiteService.GetProjectedList(id, 10, "").AppendData as List<ZCProjects>;
            for (int i = 0; i < m_List.Count; i++)
            {
                m_List[i].ProjectDes = GetIndustryName(m_List[i].ProjectType);
            }
            if (Request.IsAjaxRequest())
                return PartialView("_Projected", m_List);
            return View(m_List);
        }


        [HttpPost]
        public ActionResult Projected(int pageSize = 10, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "筹资项目管理";
            ViewBag.Tab = "Project";
            // Page choice, id parsing and deletion follow the same rules as the Projecteding POST
            // action.
            if (pageIndex > id)
            {
                id = pageIndex;
            }
            if (!string.IsNullOrEmpty(ids))
            {
                string[] lst_Id = ids.Split(',');
                List<int> lst = new List<int>();
                foreach (string i in lst_Id)
                {
                    int _i;
                    if (int.TryParse(i, out _i))
                        lst.Add(_i);
                }
                if (lst.Count() > 1)
                    _ZCSiteService.DeleteProject(lst);
                else if (lst.Count() == 1)
                    _ZCSiteService.DeleteProject(lst[0]);
            }
            IList<ZCProjects> m_List = _ZCSiteService.GetProjectedList(id, pageSize, name).AppendData as List<ZCProjects>;
            for (int i = 0; i < m_List.Count; i++)
            {
                m_List[i].ProjectDes = GetIndustryName(m_List[i].ProjectType);
            }
            if (Request.IsAjaxRequest())
                return PartialView("_Projected", m_List);
            return View(m_List);
        }


        #endregion


        #region 筹资中项目管理
        /// <summary>
        /// 筹资项目管理
        /// </summary>
        public ActionResult PreProject(int id = 1)
        {
            ViewBag.Title = "筹资项目管理";
            ViewBag.Tab = "Project";
            IList<ZCProjects> m_List = _ZCSiteService.GetPreProjectList(id, 10, "").AppendData as List<ZCProjects>;

            for (int i = 0; i < m_List.Count; i++)
            {
                // ControlComent holds the count from GetBookProjectCountNum for this project,
                // converted to a string for display.
                m_List[i].ControlComent = _ZCSiteService.GetBookProjectCountNum(m_List[i].Id, true).ToString();
                m_List[i].ProjectDes = GetIndustryName(m_List[i].ProjectType);
            }
            if (Request.IsAjaxRequest())
                return PartialView("_PreProject", m_List);
            return View(m_List);
        }


        /// <summary>
        /// Deletion follows the same rules as the other POST actions. This action can also filter
        /// the loaded page by date.
        /// </summary>
        [HttpPost]
        public ActionResult PreProject(int pageSize = 10, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "筹资项目管理";
            ViewBag.Tab = "Project";
            if (pageIndex > id)
            {
                id = pageIndex;
            }
            if (!string.IsNullOrEmpty(ids))
            {
                string[] lst_Id = ids.Split(',');
                List<int> lst = new List<int>();
                foreach (string i in lst_Id)
                {
                    int _i;
                    if (int.TryParse(i, out _i))
                        lst.Add(_i);
                }
                if (lst.Count() > 1)
                    _ZCSiteService.DeleteProject(lst);
                else if (lst.Count() == 1)
                    _ZCSiteService.DeleteProject(lst[0]);
            }
            IList<ZCProjects> m_List = _ZCSiteService.GetPreProjectList(id, pageSize, name).AppendData as List<ZCProjects>;

            for (int i = 0; i < m_List.Count; i++)
            {
                m_List[i].ControlComent = _ZCSiteService.GetBookProjectCountNum(m_List[i].Id, true).ToString();
                m_List[i].ProjectDes = GetIndustryName(m_List[i].ProjectType);
            }
            // Only the presence of a non-empty select_time field matters here. Its value is never
            // read.
            string select_time = Request.Form["select_time"];
            if (!string.IsNullOrEmpty(select_time))
            {
                var m = DateTime.Now;
                // A row is kept only if it is already published and its publish time plus
                // BiddingDate days is not before now. For example, a project published 3 days ago
                // with BiddingDate 5 closes in 2 days, so it is kept. With BiddingDate 2 it closed
                // yesterday, so it is dropped. A null PublishTime fails the first test, and &&
                // then skips .Value. The filter runs in memory on the page already fetched, and
                // ToPagedList then re-pages that result using id and pageSize.
                m_List = m_List.Where(p => p.PublishTime <= m && p.PublishTime.Value.AddDays(p.BiddingDate.Value) >= m).ToPagedList(id, pageSize);
            }
            if (Request.IsAjaxRequest())
                return PartialView("_PreProject", m_List);
            return View(m_List);
        }

        #endregion

        #region 筹资失败项目
        /// <summary>
        /// 筹资项目管理
        /// </summary>
        public ActionResult FailProject(int id = 1)
        {
            ViewBag.Title = "筹资项目管理";
            ViewBag.Tab = "Project";
            // Loads rows from GetFailProjectList with the same fixed page size of 10 and empty
            // name filter as the other GET actions.
            IList<ZCProjects> m_List = _ZCSiteService.GetFailProjectList(id, 10, "").AppendData as List<ZCProjects>;
            for (int i = 0; i < m_List.Count; i++)
            {
                m_List[i].ProjectDes = GetIndustryName(m_List[i].ProjectType);
            }
            if (Request.IsAjaxRequest())
                return PartialView("_FailProject", m_List);
            return View(m_List);
        }
        
        #endregion
    }
}
