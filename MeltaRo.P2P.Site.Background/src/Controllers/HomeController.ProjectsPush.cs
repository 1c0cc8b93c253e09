/*
 * Admin actions for the home controller that list, filter and batch-delete tweets and crowdfunding
 * projects, push a project to outside services, and serve JSON project feeds. The POST list
 * actions share one pattern: pick the page number, delete any ids posted in a comma-separated
 * string, then reload the page through the site services, so the returned list already reflects
 * the deletions. Ajax requests get a partial view and other requests get the full view. The push
 * actions look up a project and its owner before building a model, and the feed actions build
 * their JSON by hand around a placeholder.
 */
using System; 
using System.Collections.Generic; 
using System.ComponentModel.Composition; 
using System.Linq; 
using System.Web; 
using System.Web.Mvc; 
 using System.Dynamic; 
 using Microsoft.CSharp.RuntimeBinder; 
 using System.Runtime.CompilerServices; 
using MeltaRo.P2P.Common; 
using MeltaRo.P2P.Component; 
using MeltaRo.P2P.Data.Model; 
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models;
using MeltaRo.P2P.Data.Model.User;
using PushProduct;
using Newtonsoft.Json;
namespace MeltaRo.P2P.Site.Background.Controllers { 
    public partial class HomeController : BaseController {

        /// <summary>
        /// 消息管理
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="type"></param>
        /// <param name="name"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult Messages(int pageSize = 10, int type = 0, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "消息管理";
            ViewBag.Tab = "Messages";
            // The page to load is the larger of id and pageIndex. For example, id=1 and
            // pageIndex=3 loads page 3, while id=4 and pageIndex=2 stays on page 4.
            if (pageIndex > id)
            {
                id = pageIndex;
            }
            if (!string.IsNullOrEmpty(ids))
            {
                // Tokens that are not integers are skipped without error. For example, "4,x,7"
                // deletes 4 and 7, and "x" alone deletes nothing.
                var idList = ids.Split(',');
                List<int> tempIds = new List<int>();
                foreach (var tempId in idList)
                {
                    int tempResultId;
                    if (int.TryParse(tempId, out tempResultId))
                        tempIds.Add(tempResultId);
                }
                    // Two or more ids go to the list overload and exactly one goes to the
                    // single-id overload. An empty list skips deletion.
                    if (tempIds.Count() > 1)
                        _IAccountUserSiteService.DeleteProjectTweet(tempIds);
                    else if (tempIds.Count() == 1)
                        _IAccountUserSiteService.DeleteProjectTweet(tempIds[0]);
            }
            // The list is fetched only after any deletion, so removed tweets do not appear on the
            // returned page.
            var result = _IAccountUserSiteService.GetProjectTweetList(id, pageSize, name);
            var list = result.AppendData as List<ProjectTweet>;
            if (Request.IsAjaxRequest())
            {
                return PartialView("_Messages", list);
            }
            return View(list);

        }
        /// <summary>
        /// 报表导出
        /// </summary>
        /// <returns></returns>
        public ActionResult Excel(int id=1)
        {
            // Sets only the title and tab, then renders the view without a model.
            ViewBag.Title = "用户导出报表";
            ViewBag.Tab = "Excel";
            return View();
        }
        /// <summary>
        /// 筹内项目
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult Project(int id = 1)
        {
            ViewBag.Title = "筹资项目管理";
            ViewBag.Tab = "Project";
            // The GET version always requests 10 rows with an empty name filter. The POST overload
            // lets the caller choose both.
            var result = _ZCSiteService.GetNoCheckProjectList(id, 10, "");
            var list = result.AppendData as List<ZCProjects>;
            for (int i = 0; i < list.Count; i++)
            {
                // ProjectDes is overwritten with the industry name derived from ProjectType, so
                // views read the industry from ProjectDes rather than from the stored description.
                list[i].ProjectDes = GetIndustryName(list[i].ProjectType);
            }
            if (Request.IsAjaxRequest())
            {
                return PartialView("_Project", list);
            }
            
            return View(list);
        }
        [HttpPost]
        public ActionResult Project(int pageSize = 10,  string name = "", int id = 1, string ids = "", int pageIndex = 1)
         {
             ViewBag.Title = "筹资项目管理";
             ViewBag.Tab = "Project";
             if (pageIndex > id)
             {
                 id = pageIndex;
             }
             if (!string.IsNullOrEmpty(ids))
            {
                var idList = ids.Split(',');
                List<int> tempIds = new List<int>();
                foreach (var tempId in idList)
                {
                    int tempResultId;
                    if (int.TryParse(tempId, out tempResultId))
                        tempIds.Add(tempResultId);
                }
                    if (tempIds.Count() > 1)
                        _ZCSiteService.DeleteProject(tempIds);
                    else if (tempIds.Count() == 1)
                        _ZCSiteService.DeleteProject(tempIds[0]);
            }
            // Deletion runs before this fetch, so the page reflects the removed projects. The name
            // from the form filters the list.
            var result = _ZCSiteService.GetNoCheckProjectList(id, pageSize, name);
            var list = result.AppendData as List<ZCProjects>;
            for (int i = 0; i < list.Count; i++)
            {
                list[i].ProjectDes = GetIndustryName(list[i].ProjectType);
            }
            if (Request.IsAjaxRequest())
            {
                return PartialView("_Project", list);
            }

            return View(list);

        }
        /// <summary>
        /// 募集车
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult Projecting(int id = 1)
        {
            ViewBag.Title = "筹资项目管理";
            ViewBag.Tab = "Project";
            // Draws from the in-progress project list rather than the unchecked list that Project
            // uses. It uses the same fixed page size of 10 and an empty filter.
            var result = _ZCSiteService.GetProjectingList(id, 10, "");
            var list = result.AppendData as List<ZCProjects>;
            for (int i = 0; i < list.Count; i++)
            {
                // ControlComent carries the booking count from GetBookProjectCountNum as a string.
                // Unlike the POST overload, this GET action leaves ProjectDes unchanged.
                list[i].ControlComent = _ZCSiteService.GetBookProjectCountNum(list[i].Id, false).ToString();
            }
            if (Request.IsAjaxRequest())
            {
                return PartialView("_Projecting", list);
            }

            return View(list);
        }
        [HttpPost]
        public ActionResult Projecting(int pageSize = 10,  string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "筹资项目管理";
            ViewBag.Tab = "Project";
            if (pageIndex > id)
            {
                id = pageIndex;
            }
            if (!string.IsNullOrEmpty(ids))
            {
                var idList = ids.Split(',');
                List<int> tempIds = new List<int>();
                foreach (var tempId in idList)
                {
                    int tempResultId;
                    if (int.TryParse(tempId, out tempResultId))
                        tempIds.Add(tempResultId);
                }
                if (tempIds.Count() > 1)
                    _ZCSiteService.DeleteProject(tempIds);
                else if (tempIds.Count() == 1)
                    _ZCSiteService.DeleteProject(tempIds[0]);
            }
            var result = _ZCSiteService.GetProjectingList(id, pageSize, name);
            var list = result.AppendData as List<ZCProjects>;
            for (int i = 0; i < list.Count; i++)
            {
                // The POST overload fills both the booking count and the industry name for each
                // project.
                list[i].ControlComent = _ZCSiteService.GetBookProjectCountNum(list[i].Id, false).ToString();
                list[i].ProjectDes = GetIndustryName(list[i].ProjectType);
            }
            if (Request.IsAjaxRequest())
            {
                return PartialView("_Projecting", list);
            }

            return View(list);

        }

		#region 新推送接口
        [HttpPost]
        public ActionResult PushProduct(int id)
        {
            // AppendData is cast with as, so a missing or differently typed result becomes null
            // and leads to the not-found reply below.
            ZCProjects data = _ZCSiteService.GetProjectItemById(id).AppendData as ZCProjects;
            PushResult res = new PushResult();
            // Null data is let into this branch so it can get its own not-found message. Non-null
            // data reaches the push only when ProjectStatus is 2 or 3.
            if (data == null || data.ProjectStatus == 2 || data.ProjectStatus == 3)
            {
                if (data != null)
                {
                    if (data.UserId == null)
                    {
                        // Projects without an owner are pushed with the fixed publisher text
                        // instead of a user's real name.
                        res = PushProjects.PushData(PushProjects.GetModel(data, "平台发布"));
                    }
                    else
                    {
                        // The owner's real name becomes the publisher in the pushed model.
                        Users user = _IAccountUserSiteService.GetUserItemById(data.UserId.Value).AppendData as Users;
                        res = PushProjects.PushData(PushProjects.GetModel(data, user.RealName));
                    }

                    return Json(res);
                }
                else
                {
                    res.code = -1; res.reason = "找不到相关的项目！";
                    return Json(res);
                }

            }
            else
            {
                res.code = -1; res.reason = "推送的项目只能为：预热中和融资中!";
                return Json(res);
            }
        }
		#endregion

        #region 推送到财探（接口）
        /// <summary>
        /// 推送到财探，自定义控制器
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult PushCsaiProject(int id)
        {
            ZCProjects data = _ZCSiteService.GetProjectItemById(id).AppendData as ZCProjects;
            // The reply starts as code -1 with a generic error. The push call below replaces it on
            // success, and the branches that fail overwrite msg.
            PushCsaiResult res = new PushCsaiResult() { code = -1, msg = "错误！" };  
            if (data != null)
            {
                // Only status 2 or 3 may be pushed. Any other status returns the same restriction
                // message that PushProduct uses.
                if (data.ProjectStatus == 2 || data.ProjectStatus == 3)
                {
                    
                    if (data.UserId == null)
                    {
                        // Uses the same owner rule as PushProduct, but builds and sends the model
                        // through the GetCsaiModel and PushCsaiData pair.
                        res = PushProjects.PushCsaiData(PushProjects.GetCsaiModel(data, "平台发布"));
                    }
                    else
                    {
                        Users user = _IAccountUserSiteService.GetUserItemById(data.UserId.Value).AppendData as Users;
                        res = PushProjects.PushCsaiData(PushProjects.GetCsaiModel(data, user.RealName));
                    }

                }
                else
                {
                    res.code = -1; res.msg = "推送的项目只能为：预热中和融资中!";
                    return Json(res);
                }               
            }
            else
            {
                res.code = -1; res.msg = "找不到相关的项目！";
                return Json(res);
            }
            return Json(res);
        }
        #endregion

        #region 中诺项目列表接口
        /// <summary>
        /// 中诺项目列表接口
        /// </summary>
        /// <returns></returns>
        public ActionResult GetProjectList(int id)
        {
            // The route id is passed as the first argument, page size is fixed at 10, and the
            // third argument is 5.
            var result = _ZCSiteService.GetProjectByStatus(id, 10, 5);
            var list = result.AppendData as List<ZCProjects>;
            var data = new List<ZNProjectList>();
            var _response = new ZNResult();
            if (list != null)
            {
                double amounted;
                foreach (var zc in list)
                {
                    // The raised amount here adds BossNum times ProjectSingleMoney to
                    // ProjectInvestor and ProjectMoney. The detail feed leaves this product out.
                    var tempAmount = zc.BossNum * zc.ProjectSingleMoney;
                    amounted = Convert.ToDouble(zc.ProjectInvestor) + Convert.ToDouble(zc.ProjectMoney) + Convert.ToDouble(tempAmount);
                    ZNProjectList tempData = new ZNProjectList();
                    tempData.pid = zc.Id.ToString();
                    tempData.detailUrl = "http://www.platform.example/Product/ProjectDetail/" + zc.Id + ".html";
                    // leftDays copies ProjectRaiseDay as stored. Nothing is subtracted here.
                    tempData.leftDays = zc.ProjectRaiseDay;//剩余天数
                    // The cast to long drops any fraction, so 4500.9 becomes 4500.
                    tempData.amounted = (long)(amounted);//募集金额
                    // Progress is the raised amount as a percentage of ProjectPreSetMoney, rounded
                    // to one decimal. For example, investor 1000, money 2000, BossNum 3 and single
                    // 500 give 4500. Against a preset of 9000 that yields 50.0.
                    tempData.progress = (float)Math.Round(Convert.ToDouble(amounted) / Convert.ToDouble(zc.ProjectPreSetMoney) * 100, 1);//进度条
                    data.Add(tempData);
                }
                // BuildJsonString output is wrapped as a list object. Every backslash is then
                // stripped from the text, including any inside field values.
                var temp = "{\"list\":[" + StringHelper.BuildJsonString(data) + "]}";
                temp = temp.Replace("\\", "");
                _response.status = 0;
                _response.msg = "正常";
                // The string "{0}" is a placeholder. Once serialized it appears as "\"{0}\"", and
                // the Replace below swaps that quoted token for the raw list JSON, so data is
                // emitted as an object and not as an escaped string.
                _response.data = "{0}";
                var str = JsonConvert.SerializeObject(_response);
                str = str.Replace("\"{0}\"", temp);
                // Content is used instead of Json because the body is already serialized text.
                return Content(str);
            }
            else
            {
                // A null list yields status 1 with no data. A successful reply uses status 0.
                _response.status = 1;
                _response.msg = "没有正在进行的项目";
                var str = JsonConvert.SerializeObject(_response);
                return Content(str);
            }

        }
        #endregion

        #region 中诺项目详情接口
        /// <summary>
        /// 中诺项目详情接口
        /// </summary>
        /// <returns></returns>
        public ActionResult GetProjectDetailById(int id)
        {
            var result = _ZCSiteService.GetProjectDetailById(id);
            var zc = result.AppendData as ZCProjects;
            var _response = new ZNResult();
            if (zc != null)
            {
                double amounted;
                // The detail amount is only investor money plus project money. The BossNum product
                // added in the list feed is not included.
                amounted = Convert.ToDouble(zc.ProjectInvestor) + Convert.ToDouble(zc.ProjectMoney);
                Detail tempD = new Detail();
                tempD.title = zc.ProjectName;
                tempD.content = zc.ProjectOneWord;
                tempD.image = zc.ProjectBackgroundImage;
                ProjectDetail tempData = new ProjectDetail();
                tempData.pid = zc.Id.ToString();
                tempData.name = zc.ProjectName;
                tempData.url = "http://www.platform.example/Product/ProjectDetail/" + zc.Id + ".html";
                tempData.img = zc.ProjectShowImage;
                tempData.type = zc.ProjectType;//所属行业
                tempData.leftDays = zc.ProjectRaiseDay;//剩余天数
                // The .Value reads require ProjectPreSetMoney, ProjectOnlineTime and
                // ProjectRaiseDay to be set.
                tempData.amount = (long)zc.ProjectPreSetMoney.Value;
                tempData.amounted = (long)(amounted);//募集金额 投资者投资金额+团长项目金额
                tempData.progress = (float)Math.Round(Convert.ToDouble(amounted) / Convert.ToDouble(zc.ProjectPreSetMoney) * 100, 1);//进度条                     
                tempData.startTime = zc.ProjectOnlineTime;
                // The end time is the online time plus the raise days. For example, going online
                // on day 1 with 30 raise days gives an end time 30 days later.
                tempData.endTime = zc.ProjectOnlineTime.Value.AddDays(zc.ProjectRaiseDay.Value);
                tempData.complete = zc.ProjectStatus;
                tempData.detail = new List<Detail>();
                // The detail list always holds a single entry built from the project name,
                // one-line summary and background image.
                tempData.detail.Add(tempD);
                tempData.detailUrl = "http://www.platform.example/Product/ProjectDetail/" + zc.Id + ".html";
                // The same placeholder technique as the list feed is used here. Backslashes are
                // not stripped in this feed.
                var temp = "{\"list\":[" + StringHelper.BuildJsonString(tempData) + "]}";
                _response.status = 0;
                _response.msg = "正常";
                _response.data = "{0}";
                var str = JsonConvert.SerializeObject(_response);
                str = str.Replace("\"{0}\"", temp);
                return Content(str);
            }
            else
            {
                // A missing project yields status 2. This differs from the status 1 used by the
                // list feed when no projects are found.
                _response.status = 2;
                _response.msg = "错误";
                var str = JsonConvert.SerializeObject(_response);
                return Content(str);
            }

        }
        #endregion
    } 
}
