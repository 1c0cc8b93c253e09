/*
 * Serves the project review pages: a first-review list, a second-review list, a final-review list
 * and a paged star-rating list. Each GET action loads page id with ten rows and no name filter.
 * Each POST action first applies a batch action to the comma-separated ids, either a status change
 * or a delete chosen by type, and then reloads the page with the given size and name filter. Every
 * review list has ProjectDes replaced via GetIndustryName, and Ajax requests receive only the
 * partial view. CommonAddStar averages one project's ratings of one kind into a summary list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using MeltaRo.P2P.Data.Model.Zc;
using System.Data;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Component;
using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Site.IServices;
using System.ComponentModel.Composition;
using MeltaRo.P2P.Data.Model;

namespace MeltaRo.P2P.Site.Background.Controllers
{
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// Adds this project's average rating of this kind (status) to projectStarList, but only when
        /// proList holds a rated row of this project and this kind. With none nothing is added, so the
        /// project gets no star entry of that kind rather than a zero rating.
        /// </summary>
        private static void CommonAddStar(ZCProjects item, List<ProjectStar> proList, List<ProjectStar> projectStarList, int status)
        {
            // Only rows that carry a rating are kept, so the Count test below means at least one
            // rated row exists and the average can never be null.
            var rated = proList.Where(p => p.ProjectStarRate != null && p.ProjectId == item.Id && p.ProjectStatus == status).ToList();
            if (rated.Count > 0)
            {
                // Convert.ToInt32 on the double average rounds half to even. Ratings 3 and 4
                // average 3.5 and give 4, while ratings 2 and 3 average 2.5 and give 2.
                var projectStar = new ProjectStar()
                {
                    ProjectId = item.Id,
                    ProjectStarRate = Convert.ToInt32(rated.Average(m => m.ProjectStarRate)),
                    ProjectStatus = status
                };
                // Each call adds at most one entry, and calling again with the same project and
                // status adds a second, duplicate entry.
                projectStarList.Add(projectStar);
            }
        }

        /// <summary>
        /// 项目评星
        /// </summary>
        /// <param name="id"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult ProjectStarList(int id = 1, int pageSize = 10, int pageIndex = 1)
        {
            // Paging comes from pageIndex and pageSize only, and id takes no part in the query.
            var list = ProjectStars(pageIndex, pageSize);
            // Ajax requests get only the list partial, so paging can replace the list without
            // reloading the whole layout.
            if (Request.IsAjaxRequest())
                return PartialView("_ProjectStarList", list);
            return View(list);
        }

        /// <summary>
        /// 项目初审
        /// </summary>
        /// <returns></returns>
        public ActionResult Check(int id = 1)
        {
            ViewBag.Title = "项目初审";
            ViewBag.Tab = "Check";
            // GET always shows ten rows with an empty name filter, and id is the page number.
            var projectList = _ZCSiteService.GetNoFirstCheckProjectList(id, 10, "").AppendData as List<ZCProjects>;
            for (int i = 0; i < projectList.Count; i++)
            {
                // Overwrites ProjectDes on each loaded project with whatever GetIndustryName
                // returns for its ProjectType, and the views read it from that field.
                projectList[i].ProjectDes = GetIndustryName(projectList[i].ProjectType);
            }
            if (Request.IsAjaxRequest())
                return PartialView("_Check", projectList);
            return View(projectList);
        }

        /// <summary>
        /// 项目初审
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult Check(int pageSize = 10, int type = -1, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "项目初审";
            ViewBag.Tab = "Check";
            // The page is the larger of id and pageIndex, so either parameter can carry it. With
            // id=1 and pageIndex=3 the action shows page 3, and with id=2 and pageIndex=1 it shows
            // page 2.
            if (pageIndex > id)
            {
                id = pageIndex;
            }
            //处理要审核的初审
            if (!string.IsNullOrEmpty(ids))
            {
                string[] idArr = ids.Split(',');
                List<int> idList = new List<int>();
                foreach (var item in idArr)
                {
                    int tranF;
                    // Entries that are not integers are skipped silently, including empty ones
                    // from "5,,7" or a trailing comma, so "5,abc,7" gives [5, 7]. Duplicates are
                    // kept.
                    if (int.TryParse(item, out tranF))
                        idList.Add(tranF);
                }
                // Two or more ids go to the list overload and exactly one goes to the single-id
                // overload. If no entry parsed, nothing changes. Any type other than 0, 1 or -2,
                // such as the default -1, only reloads the list.
                if (type == 0)
                {
                    //初审通过
                    if (idList.Count() > 1)
                        _ZCSiteService.SetProjectState(idList, (int)ProjectStatus.复审中);
                    else if (idList.Count() == 1)
                        _ZCSiteService.SetProjectState(idList[0], (int)ProjectStatus.复审中);
                }
                // type 1 moves the selected projects to 回执中 instead.
                if (type == 1)//回执修改说明
                {
                    //回执信息待修改
                    if (idList.Count() > 1)
                        _ZCSiteService.SetProjectState(idList, (int)ProjectStatus.回执中);
                    else if (idList.Count() == 1)
                        _ZCSiteService.SetProjectState(idList[0], (int)ProjectStatus.回执中);
                }
                // type -2 removes the selected projects through the service's DeleteProject
                // overloads.
                if (type == -2)//删除
                {
                    //删除
                    if (idList.Count() > 1)
                        _ZCSiteService.DeleteProject(idList);
                    else if (idList.Count() == 1)
                        _ZCSiteService.DeleteProject(idList[0]);
                }
            }
            // Unlike GET, the POST action honours pageSize and the name filter.
            var projectList = _ZCSiteService.GetNoFirstCheckProjectList(id, pageSize, name).AppendData as List<ZCProjects>;
            for (int i = 0; i < projectList.Count; i++)
            {
                projectList[i].ProjectDes = GetIndustryName(projectList[i].ProjectType);
            }
            if (Request.IsAjaxRequest())
                return PartialView("_Check", projectList);
            return View(projectList);
        }

        /// <summary>
        /// 项目复审
        /// </summary>
        /// <returns></returns>
        public ActionResult CheckAgain(int id = 1)
        {
            ViewBag.Title = "项目复审";
            ViewBag.Tab = "Check";
            // Same flow as the first-review GET, but the rows come from GetNoTwoCheckProjectList
            // and render with _CheckAgain.
            var projectList = _ZCSiteService.GetNoTwoCheckProjectList(id, 10, "").AppendData as List<ZCProjects>;
            for (int i = 0; i < projectList.Count; i++)
            {
                projectList[i].ProjectDes = GetIndustryName(projectList[i].ProjectType);
            }
            if (Request.IsAjaxRequest())
                return PartialView("_CheckAgain", projectList);
            return View(projectList);
        }

        /// <summary>
        /// 项目复审
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult CheckAgain(int pageSize = 10, int type = -1, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "项目复审";
            ViewBag.Tab = "CheckAgain";
            // Same paging rule as Check: the larger of id and pageIndex wins.
            if (pageIndex > id)
            {
                id = pageIndex;
            }
            if (!string.IsNullOrEmpty(ids))
            {
                string[] idArr = ids.Split(',');
                List<int> idList = new List<int>();
                foreach (var item in idArr)
                {
                    int tranF;
                    if (int.TryParse(item, out tranF))
                        idList.Add(tranF);
                }
                // type 0 passes the second review: the selected ids move on to the final review
                // list, keeping their project status.
                if (type == 0)
                {
                    //复审通过
                    if (idList.Count() > 1)
                        _ZCSiteService.SetProjectState(idList, (int)ProjectStatus.预热);
                    else if (idList.Count() == 1)
                        _ZCSiteService.SetProjectState(idList[0], (int)ProjectStatus.预热);
                }
                // type 1 targets the same status, 预热, as type 0, but goes through
                // SetPreHotProjectState rather than SetProjectState.
                if (type == 1)//预热
                {
                    //预热
                    if (idList.Count() > 1)
                        _ZCSiteService.SetPreHotProjectState(idList, (int)ProjectStatus.预热);
                    else if (idList.Count() == 1)
                        _ZCSiteService.SetPreHotProjectState(idList[0], (int)ProjectStatus.预热);
                }
                // type -2 deletes the selected projects, exactly as in the first review.
                if (type == -2)//删除
                {
                    //删除
                    if (idList.Count() > 1)
                        _ZCSiteService.DeleteProject(idList);
                    else if (idList.Count() == 1)
                        _ZCSiteService.DeleteProject(idList[0]);
                }
            }
            // The reload happens after the batch action, with the caller's page size and name
            // filter.
            var projectList = _ZCSiteService.GetNoTwoCheckProjectList(id, pageSize, name).AppendData as List<ZCProjects>;
            for (int i = 0; i < projectList.Count; i++)
            {
                projectList[i].ProjectDes = GetIndustryName(projectList[i].ProjectType);
            }
            if (Request.IsAjaxRequest())
                return PartialView("_CheckAgain", projectList);
            return View(projectList);
        }

        /// <summary>
        /// 项目终审状态
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult CheckEnd(int id = 1)
        {
            ViewBag.Title = "项目终审";
            ViewBag.Tab = "Check";
            // The final-review list comes from GetCheckEndProjectList but renders with the _Check
            // partial shared with the first review.
            var projectList = _ZCSiteService.GetCheckEndProjectList(id, 10, "").AppendData as List<ZCProjects>;
            for (int i = 0; i < projectList.Count; i++)
            {
                projectList[i].ProjectDes = GetIndustryName(projectList[i].ProjectType);
            }
            if (Request.IsAjaxRequest())
                return PartialView("_Check", projectList);
            return View(projectList);
        }

        /// <summary>
        /// 项目终审状态
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult CheckEnd(int pageSize = 10, int type = -1, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "项目终审";
            ViewBag.Tab = "Check";
            if (pageIndex > id)
            {
                id = pageIndex;
            }
            if (!string.IsNullOrEmpty(ids))
            {
                string[] idArr = ids.Split(',');
                List<int> idList = new List<int>();
                foreach (var item in idArr)
                {
                    int tranF;
                    if (int.TryParse(item, out tranF))
                        idList.Add(tranF);
                }
                // type 0 sets 复审中, the same status the first review's pass sets.
                if (type == 0)
                {
                    if (idList.Count() > 1)
                        _ZCSiteService.SetProjectState(idList, (int)ProjectStatus.复审中);
                    else if (idList.Count() == 1)
                        _ZCSiteService.SetProjectState(idList[0], (int)ProjectStatus.复审中);
                }
                // type 1 writes the literal status value 1 rather than a named ProjectStatus
                // member.
                if (type == 1)
                {
                    if (idList.Count() > 1)
                        _ZCSiteService.SetProjectState(idList, 1);
                    else if (idList.Count() == 1)
                        _ZCSiteService.SetProjectState(idList[0], 1);
                }
                if (type == -2)//删除
                {
                    //删除
                    if (idList.Count() > 1)
                        _ZCSiteService.DeleteProject(idList);
                    else if (idList.Count() == 1)
                        _ZCSiteService.DeleteProject(idList[0]);
                }
            }
            // Reloads the final-review page after any batch action, using the caller's page size
            // and name filter.
            var projectList = _ZCSiteService.GetCheckEndProjectList(id, pageSize, name).AppendData as List<ZCProjects>;
            for (int i = 0; i < projectList.Count; i++)
            {
                projectList[i].ProjectDes = GetIndustryName(projectList[i].ProjectType);
            }
            if (Request.IsAjaxRequest())
                return PartialView("_Check", projectList);
            return View(projectList);
        }
    }
}
