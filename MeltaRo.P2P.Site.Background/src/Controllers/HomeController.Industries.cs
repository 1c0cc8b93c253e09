/*
 * Admin actions that list failed and successful crowdfunding projects, industry categories and
 * project star ratings. Each POST action first parses a comma-separated ids string into integers
 * and deletes those records through _ZCSiteService. It then fetches the requested page and fills
 * each row's display field through GetIndustryName. Ajax requests get the matching partial view
 * and other requests get the full view. Ratings are assembled by ProjectStars, which matches star
 * records to projects through CommonAddStar before paging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Web;
using System.Web.Security;
using System.Web.Mvc;
using System.Web.Routing;
using System.ServiceModel;
using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models.Background;

using MeltaRo.P2P.Data.Model.Zc;


namespace MeltaRo.P2P.Site.Background.Controllers
{
    public partial class HomeController : BaseController
    {
        #region 失败项目管理

        /// <summary>
        /// Handles the pager and bulk-delete form for failed projects; deletion runs before the
        /// fetch, so the page returned already excludes the removed items.
        /// </summary>
        [HttpPost]
        public ActionResult FailProject(int pageSize = 10, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "筹资项目管理";
            ViewBag.Tab = "Project";
            // The larger of id and pageIndex wins: id=1 with pageIndex=3 shows page 3, while id=4
            // with pageIndex=1 stays on page 4.
            if (pageIndex > id) { id = pageIndex; }
            if (!string.IsNullOrEmpty(ids))
            {

                // Tokens that do not parse as integers are skipped, so "3,,x,5" yields [3, 5].
                string[] idArray = ids.Split(',');
                List<int> projNoList = new List<int>();
                foreach (var _str in idArray)
                {
                    int _tmp;
                    if (int.TryParse(_str, out _tmp))
                        projNoList.Add(_tmp);

                }
                // Two or more ids go to the list overload and exactly one id goes to the single-id
                // overload. If every token was invalid, nothing is deleted.
                if (projNoList.Count() > 1)
                    _ZCSiteService.DeleteProject(projNoList);
                else if (projNoList.Count() == 1)
                    _ZCSiteService.DeleteProject(projNoList[0]);
            }

            // The list is read from the service result's AppendData, and the loop below assumes it
            // holds a List<ZCProjects>.
            List<ZCProjects> list = _ZCSiteService.GetFailProjectList(id, pageSize, name).AppendData as List<ZCProjects>;
            for (int i = 0; i < list.Count; i++)
            {
                // ProjectDes is overwritten for display with the name GetIndustryName returns for
                // the project's ProjectType.
                list[i].ProjectDes = GetIndustryName(list[i].ProjectType);
            }
            // Ajax requests, such as pager clicks, receive only the partial so that the table can
            // be replaced in place.
            if (Request.IsAjaxRequest())
                return PartialView("_FailProject", list);
            return View(list);
        }

        #endregion

        #region 众筹成功项目管理

        /// <summary>
        /// The GET entry point always asks for 10 rows with no name filter and deletes nothing.
        /// </summary>
        public ActionResult SuccessProject(int id = 1)
        {


            ViewBag.Title = "成功项目管理";
            ViewBag.Tab = "SuccessProject";
            List<ZCProjects> list = _ZCSiteService.GetSuccessProjectList(id, 10, "").AppendData as List<ZCProjects>;
            for (int i = 0; i < list.Count; i++)
            {
                list[i].ProjectDes = GetIndustryName(list[i].ProjectType);
            }
            if (Request.IsAjaxRequest())
                return PartialView("_SuccessProject", list);
            return View(list);
        }
        /// <summary>
        /// Follows the same parse, delete, fetch and render sequence as FailProject, applied to the
        /// successful-project list.
        /// </summary>
        [HttpPost]
        public ActionResult SuccessProject(int pageSize = 10, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "成功项目管理";
            ViewBag.Tab = "SuccessProject";
            if (pageIndex > id) { id = pageIndex; }
            if (!string.IsNullOrEmpty(ids))
            {

                string[] idArray = ids.Split(',');
                List<int> projNoList = new List<int>();
                foreach (var _str in idArray)
                {
                    int _tmp;
                    if (int.TryParse(_str, out _tmp))
                        projNoList.Add(_tmp);

                }
                if (projNoList.Count() > 1)
                    _ZCSiteService.DeleteProject(projNoList);
                else if (projNoList.Count() == 1)
                    _ZCSiteService.DeleteProject(projNoList[0]);
            }

            List<ZCProjects> list = _ZCSiteService.GetSuccessProjectList(id, pageSize, name).AppendData as List<ZCProjects>;
            for (int i = 0; i < list.Count; i++)
            {
                list[i].ProjectDes = GetIndustryName(list[i].ProjectType);
            }
            if (Request.IsAjaxRequest())
                return PartialView("_SuccessProject", list);
            return View(list);
        }

        #endregion


        #region 行业类型管理
        /// <summary>
        /// 项目分类
        /// </summary>
        public ActionResult Industry(int id = 1)
        {
            // The title text is the same one FailProject uses, while the tab marks the industry
            // section.
            ViewBag.Title = "筹资项目管理";
            ViewBag.Tab = "Industry";
            // The service returns the whole list, whatever page and size it is given.
            List<ZCIndustry> list = _ZCSiteService.GetIndustryList(id, 10, "").AppendData as List<ZCIndustry>;
            // Each industry is copied into an IndustryModel. Its FName is the name GetIndustryName
            // returns for FatherId, the parent category.
            List<IndustryModel> listRet = new List<IndustryModel>();
            foreach (var item in list)
            {
                var tmpModel = new IndustryModel();
                tmpModel.Id = item.Id;
                tmpModel.IndustryTypeName = item.IndustryTypeName;
                tmpModel.FName = GetIndustryName(item.FatherId);
                listRet.Add(tmpModel);
            }


            // Shows page id of the list, 5 items a page.
            var model = listRet.ToPagedList(id, 5);
            if (Request.IsAjaxRequest())
                return PartialView("_Industry", model);
            return View(model);
        }

        /// <summary>
        /// Deletes industries with DeleteIndustry instead of DeleteProject, but otherwise follows
        /// the shared parse-and-delete steps.
        /// </summary>
        [HttpPost]
        public ActionResult Industry(int pageSize = 10, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "项目分类";
            ViewBag.Tab = "Industry";
            if (pageIndex > id) { id = pageIndex; }
            if (!string.IsNullOrEmpty(ids))
            {

                string[] idArray = ids.Split(',');
                List<int> projNoList = new List<int>();
                foreach (var _str in idArray)
                {
                    int _tmp;
                    if (int.TryParse(_str, out _tmp))
                        projNoList.Add(_tmp);

                }
                if (projNoList.Count() > 1)
                    _ZCSiteService.DeleteIndustry(projNoList);
                else if (projNoList.Count() == 1)
                    _ZCSiteService.DeleteIndustry(projNoList[0]);
            }

            // id and pageSize are passed to the service and then again to ToPagedList below.
            List<ZCIndustry> list = _ZCSiteService.GetIndustryList(id, pageSize, name).AppendData as List<ZCIndustry>;
            List<IndustryModel> listRet = new List<IndustryModel>();
            foreach (var item in list)
            {
                var tmpModel = new IndustryModel();
                tmpModel.Id = item.Id;
                tmpModel.IndustryTypeName = item.IndustryTypeName;
                tmpModel.FName = GetIndustryName(item.FatherId);
                listRet.Add(tmpModel);
            }


            // The service returns the whole list, so page id is cut from it here.
            var model = listRet.ToPagedList(id, pageSize);





            if (Request.IsAjaxRequest())
                return PartialView("_Industry", model);
            return View(model);
        }

        #endregion


        #region 项目评分
        /// <summary>
        /// 项目评分
        /// </summary>
        public ActionResult ProjectStarList()
        {
            // Shows the ratings list, starting on page 1.
            ViewBag.Title = "项目评分";
            ViewBag.Tab = "ProjectStarList";
            // The first load always shows page 1 with 10 entries per page.
            PagedList<ProjectStar> model = ProjectStars(1, 10);
            if (Request.IsAjaxRequest())
            {
                return PartialView("_ProjectStarList", model);
            }
            return View(model);

        }

        /// <summary>
        /// 列表
        /// </summary>
        private PagedList<ProjectStar> ProjectStars(int pageIndex, int pageSize)
        {
            // Loads every project and every star record, then keeps only the projects that have
            // ratings.
            List<ZCProjects> projectList = _ZCSiteService.GetProjectList().AppendData as List<ZCProjects>;
            List<ProjectStar> projectStars = _ZCSiteService.GetProjectStarList().AppendData as List<ProjectStar>;
            // Collects the rating entries built by CommonAddStar, which are later handed to the
            // pager.
            List<ProjectStar> projectStarList = new List<ProjectStar>();
            //先获取所有星级数据对应的所有项目编号，然后根据编号获取对应的项目数据
            var projectIdList = projectStars.Distinct(m => m.ProjectId).Select(d => d.ProjectId).ToList();
            // If the project list is missing, no entries are built and the view receives an empty
            // page.
            if (projectList != null)
            {
                //获取实际存在的项目
                projectList = projectList.Where(m => projectIdList.Contains(m.Id)).ToList();
                // CommonAddStar runs for four star types per project in a fixed order: Popular,
                // Schedule, Performance, then Demand. Any entries it adds are therefore grouped by
                // project in that order.
                if (projectStars != null)
                {

                    //遍历projectList，生成存在于数据库的ProjectStar数据
                    foreach (var m in projectList)
                    {
                        //人气
                        CommonAddStar(m, projectStars, projectStarList, (int)ProjectStarType.Popular);
                        //进度
                        CommonAddStar(m, projectStars, projectStarList, (int)ProjectStarType.Schedule);
                        //性价比
                        CommonAddStar(m, projectStars, projectStarList, (int)ProjectStarType.Performance);
                        //需求度
                        CommonAddStar(m, projectStars, projectStarList, (int)ProjectStarType.Demand);
                    }
                }
            }
            // Hands the filtered project list to the view alongside the paged ratings.
            ViewBag.projectList = projectList;
            // The pager receives the full entry list together with pageIndex and pageSize, and
            // picks out the requested page from it.
            return new PagedList<ProjectStar>(projectStarList, pageIndex, pageSize);
        }

        #endregion

    }
}
