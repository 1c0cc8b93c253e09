/*
 * Serves the back-office screens for product crowdfunding projects: review queues, status lists,
 * create and edit, reward tiers, progress posts, orders, notification templates and mail and SMS
 * settings. Every action delegates to the four service properties injected by MEF, reads the
 * returned AppendData by casting it with as, and answers with a view, a partial view for Ajax
 * calls, or a JSON object with msg and status fields. Shipping data flows in through an uploaded
 * spreadsheet that marks orders as sent, and each marked order then goes to the shared notifier,
 * which fills message templates and sends them by SMS, mail or site message. Orders flow out as a
 * tab-separated download built by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Mvc;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Data.Model.Message;
using MeltaRo.P2P.Data.Model.Settings.Message;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models;
using System.Data.Sql;
using System.Data;
using System.Data.SqlTypes;
using System.IO;
using System.ComponentModel.Composition;
using System.Web.Script.Serialization;

namespace MeltaRo.P2P.Site.Background.Controllers
{
    /// <summary>
    /// 产品众筹
    /// </summary>
    [Export()]
    public class ProductController : BaseController
    {
        #region 属性注入
        /// <summary>
        /// Each service is a private backing field behind a protected property marked [Import], so
        /// MEF fills it when it composes this [Export] controller; every action assumes composition
        /// has already run, since none of them checks for null.
        /// </summary>
        private IProductSiteService _IProductSiteServiceProperty;
        [Import]
        protected IProductSiteService _IProductSiteService
        {
            get { return _IProductSiteServiceProperty; }
            set { this._IProductSiteServiceProperty = value; }
        }

        private IZCSiteService _IZCSiteServiceProperty;
        [Import]
        protected IZCSiteService _IZCSiteService
        {
            get { return _IZCSiteServiceProperty; }
            set { this._IZCSiteServiceProperty = value; }
        }

        private IAccountUserSiteService _IAccountUserSiteServiceProperty;
        [Import]
        protected IAccountUserSiteService _IAccountUserSiteService
        {
            get { return _IAccountUserSiteServiceProperty; }
            set { this._IAccountUserSiteServiceProperty = value; }
        }

        private IMessageSiteService _IMessageSiteServiceProperty;
        [Import]
        protected IMessageSiteService _IMessageSiteService
        {
            get { return _IMessageSiteServiceProperty; }
            set { this._IMessageSiteServiceProperty = value; }
        }
        #endregion

        #region 初审

        /// <summary>
        /// 待初审
        /// </summary>
        /// <returns></returns>
        public ActionResult FirstTrialList(int pageIndex = 1, int pageSize = 10)
        {
            ViewBag.Title = "待初审";
            ViewBag.Tab = "FirstTrialList";
            // The GET and POST overloads of each list action differ only in the name filter: the
            // GET passes an empty name and also sets the title and tab for the layout, the POST
            // passes the searched name, and an Ajax call of either gets only the partial view so
            // the page can swap in the table.
            var lsresult = _IProductSiteService.GetProductList((int)ProductTypeSelected.Product, pageIndex, pageSize, "", (int)ActionStatus.Search);
            var productList = lsresult.AppendData as List<ZCProjects>;
            if (Request.IsAjaxRequest()) return PartialView("_FirstTrialList", productList);
            return View(productList);
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult FirstTrialList(int pageIndex = 1, int pageSize = 10, string name = "")
        {
            var lsresult = _IProductSiteService.GetProductList((int)ProductTypeSelected.Product, pageIndex, pageSize, name, (int)ActionStatus.Search);
            var productList = lsresult.AppendData as List<ZCProjects>;
            if (Request.IsAjaxRequest()) return PartialView("_FirstTrialList", productList);
            return View(productList);
        }
        #endregion

        #region 复审

        /// <summary>
        /// 待复审列表
        /// </summary>
        /// <returns></returns>
        public ActionResult ReCheckList(int pageIndex = 1, int pageSize = 10)
        {
            ViewBag.Title = "复审列表";
            ViewBag.Tab = "ReCheckList";
            // Same pattern as the first-review queue, but selected with
            // ProductTypeSelected.ReCheck instead of ProductTypeSelected.Product through
            // GetProductList.
            var lsresult = _IProductSiteService.GetProductList((int)ProductTypeSelected.ReCheck, pageIndex, pageSize, "", (int)ActionStatus.Search);
            var productList = lsresult.AppendData as List<ZCProjects>;
            if (Request.IsAjaxRequest()) return PartialView("_ReCheckList", productList);
            return View(productList);
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult ReCheckList(int pageIndex = 1, int pageSize = 10, string name = "")
        {
            var lsresult = _IProductSiteService.GetProductList((int)ProductTypeSelected.ReCheck, pageIndex, pageSize, name, (int)ActionStatus.Search);
            var productList = lsresult.AppendData as List<ZCProjects>;
            if (Request.IsAjaxRequest()) return PartialView("_ReCheckList", productList);
            return View(productList);
        }
        #endregion

        #region 预热项目
        /// <summary>
        /// 预热列表
        /// </summary>
        /// <returns></returns>
        public ActionResult PreheatProductList(int pageIndex = 1, int pageSize = 10)
        {
            ViewBag.Title = "预热项目列表";
            ViewBag.Tab = "PreheatProductList";
            // Preheat, financing, success and failure lists use GetProductListByStatus with a
            // ProductStatus value, unlike the two review queues, which go through GetProductList
            // with a ProductTypeSelected value.
            var lsresult = _IProductSiteService.GetProductListByStatus((int)ProductStatus.Preheat, pageIndex, pageSize, "", (int)ActionStatus.Search);
            var productList = lsresult.AppendData as List<ZCProjects>;
            if (Request.IsAjaxRequest()) return PartialView("_PreheatProductList", productList);
            return View(productList);
        }

        [HttpPost]
        public ActionResult PreheatProductList(int pageIndex = 1, int pageSize = 10, string name = "")
        {
            var lsresult = _IProductSiteService.GetProductListByStatus((int)ProductStatus.Preheat, pageIndex, pageSize, name, (int)ActionStatus.Search);
            var productList = lsresult.AppendData as List<ZCProjects>;
            if (Request.IsAjaxRequest()) return PartialView("_PreheatProductList", productList);
            return View(productList);
        }
        #endregion

        #region 融资项目
        /// <summary>
        /// 融资项目
        /// </summary>
        /// <returns></returns>
        public ActionResult FinancingProductList(int pageIndex = 1, int pageSize = 10)
        {
            ViewBag.Title = "融资项目列表";
            ViewBag.Tab = "FinancingProductList";
            var lsresult = _IProductSiteService.GetProductListByStatus((int)ProductStatus.Financing, pageIndex, pageSize, "", (int)ActionStatus.Search);
            var productList = lsresult.AppendData as List<ZCProjects>;
            if (Request.IsAjaxRequest()) return PartialView("_FinancingProductList", productList);
            return View(productList);
        }

        [HttpPost]
        public ActionResult FinancingProductList(int pageIndex = 1, int pageSize = 10, string name = "")
        {
            var lsresult = _IProductSiteService.GetProductListByStatus((int)ProductStatus.Financing, pageIndex, pageSize, name, (int)ActionStatus.Search);
            var productList = lsresult.AppendData as List<ZCProjects>;
            if (Request.IsAjaxRequest()) return PartialView("_FinancingProductList", productList);
            return View(productList);
        }
        #endregion

        #region   融资成功

        public ActionResult SuccessProductList(int pageIndex = 1, int pageSize = 10)
        {
            ViewBag.Title = "融资项目列表";
            ViewBag.Tab = "SuccessProductList";
            var resultSet = _IProductSiteService.GetProductListByStatus((int)ProductStatus.Success, pageIndex, pageSize, "", (int)ActionStatus.Search);
            var productList = resultSet.AppendData as List<ZCProjects>;
            // On the plain GET only, each project's ProjectAmount is overwritten with its order
            // count before rendering; for a page of 10 projects this makes 10 extra service calls,
            // and the search overload below shows the stored value instead.
            if (productList != null && productList.Count > 0)
            {
                foreach (var item in productList)
                {
                    // AppendData is unboxed straight to int, so the service has to return a boxed
                    // int here; the true flag is passed through as given.
                    var resultPd = (int)_IProductSiteService.GetProductOrdersCount(item.Id,true).AppendData;
                    item.ProjectAmount = resultPd;
                }
            }
            if (Request.IsAjaxRequest()) return PartialView("_SuccessProductList", productList);
            return View(productList);
        }

        [HttpPost]
        public ActionResult SuccessProductList(int pageIndex = 1, int pageSize = 10, string name = "")
        {
            var resultSet = _IProductSiteService.GetProductListByStatus((int)ProductStatus.Success, pageIndex, pageSize, name, (int)ActionStatus.Search);
            var productList = resultSet.AppendData as List<ZCProjects>;
            if (Request.IsAjaxRequest()) return PartialView("_SuccessProductList", productList);
            return View(productList);
        }
        #endregion

        #region   融资失败

        public ActionResult FailProductList(int pageIndex = 1, int pageSize = 10)
        {
            ViewBag.Title = "融资失败列表";
            ViewBag.Tab = "FailProductList";
            var resultSet = _IProductSiteService.GetProductListByStatus((int)ProductStatus.Fail, pageIndex, pageSize, "", (int)ActionStatus.Search);
            var productList = resultSet.AppendData as List<ZCProjects>;
            if (Request.IsAjaxRequest()) return PartialView("_FailProductList", productList);
            return View(productList);
        }

        [HttpPost]
        public ActionResult FailProductList(int pageIndex = 1, int pageSize = 10, string name = "")
        {
            var resultSet = _IProductSiteService.GetProductListByStatus((int)ProductStatus.Fail, pageIndex, pageSize, name, (int)ActionStatus.Search);
            var productList = resultSet.AppendData as List<ZCProjects>;
            if (Request.IsAjaxRequest()) return PartialView("_FailProductList", productList);
            return View(productList);
        }
        #endregion

        #region 产品众筹
        /// <summary>
        /// 添加产品众筹
        /// </summary>
        /// <returns></returns>
        public ActionResult ProductAdd()
        {
            ViewBag.Title = "添加产品众筹";
            ViewBag.Tab = "ProductAdd";
            // Industry list for the category drop-down; ResultSet.Undefined is passed as the
            // selector, as in ProductUpdate, so both forms offer the same list.
            ViewBag.ProjectType = _IZCSiteService.GetIndustryList((int)ResultSet.Undefined).AppendData;
            var project = new ZCProjects();
            // Add and update share the ProductEdit view; adding hands it a blank project and an
            // editor model with empty content bound to the ProjectDes field.
            UEditorModel umeditor = new UEditorModel()
            {
                Id = "ProjectDes",
                Content = "",
            };

            ViewBag.Editor = umeditor;
            return View("ProductEdit", project);
        }

        /// <summary>
        /// 添加产品众筹
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        [HttpPost, ValidateInput(false)]
        public ActionResult ProductAdd(ZCProjects project)
        {
            // Checks run in order and the first failure returns, so a post with no name and a zero
            // amount reports only the name error.
            if (string.IsNullOrEmpty(project.ProjectName))
                return Json(new
                {
                    msg = "项目名称不能为空",
                    status = (int)ResultFlag.Failed,
                });
            if (project.ProjectPreSetMoney <= 0)
                return Json(new
                {
                    msg = "项目总筹资金额必须大于0",
                    status = (int)ResultFlag.Failed,
                });
            // A new project always starts in the first-review state and in the ProductStarup
            // category, whatever the form posted for these fields.
            project.ProjectCheckStatus = (int)ProductAuditStatus.FirstTrial;
            project.Category = (int)ProductCategory.ProductStarup;
            var result = _IProductSiteService.InsertProduct(project).AppendData as ZCProjects;
            if (result != null)
                return Json(new
                {
                    msg = "保存成功",
                    status = (int)ResultFlag.Success,
                    id = result.Id
                });
            // Failure here uses the literal code 10010 rather than a ResultFlag value, so the
            // client must treat that number as the save-failed case.
            return Json(new
            {
                msg = "保存失败",
                status = 10010,
            });

        }

        /// <summary>
        /// 修改产品众筹
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult ProductUpdate(int id)
        {
            ViewBag.Title = "修改产品众筹";
            ViewBag.Tab = "ProductUpdate";
            // If no project has this id, the view gets a null model and ViewBag.Editor is left
            // unset, so ProductEdit has to cope with both.
            var project = _IZCSiteService.GetProjectItemById(id).AppendData as ZCProjects;
            //项目类别
            ViewBag.ProjectType = _IZCSiteService.GetIndustryList((int)ResultSet.Undefined).AppendData;
            if (project != null)
            {
                UEditorModel umeditor = new UEditorModel()
                {
                    Id = "ProjectDes",
                    Content = project.ProjectDes,
                };
                ViewBag.Editor = umeditor;
            }
            // Existing reward tiers are loaded with the one-argument GetSupportRewardList, so the
            // edit page can list them beside the project form.
            var supportRewardList = _IProductSiteService.GetSupportRewardList(id).AppendData as List<SupportReward>;
            ViewBag.supportRewardList = supportRewardList;
            return View("ProductEdit", project);
        }

        /// <summary>
        /// 更新产品众筹
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        [HttpPost, ValidateInput(false)]
        public ActionResult ProductUpdate(ZCProjects project)
        {
            // Unlike ProductAdd, this action answers with string status codes ("10000", "10005")
            // and a type field that tells the client whether the failure was a check or a save
            // error.
            if (string.IsNullOrEmpty(project.ProjectName))
                return Json(new
                {
                    msg = "请输入项目名称",
                    status = "10005",
                    type = "Check"
                });
            // Updates go through the general ZC service's ProjectAct rather than the product
            // service that inserted the project.
            var result = _IZCSiteService.ProjectAct(project);
            if (result.ResultType == OperationResultType.Success)
            {
                return Json(new
                {
                    msg = "修改成功",
                    status = "10000",
                    type = "Update"
                });
            }
            return Json(new
            {
                msg = "修改失败",
                status = "10005",
                type = "Error"
            });

        }

        /// <summary>
        /// 删除产品众筹
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult ProductDelete(int id)
        {
            var result = _IProductSiteService.DeleteProductById(id);
            if (result.ResultType == OperationResultType.Success)
            {
                return Json(new
                {
                    msg = "删除成功",
                    status = (int)ResultFlag.Success,
                });
            }
            return Json(new
            {
                msg = "删除失败",
                status = (int)ResultFlag.Error,
            });
        }

        /// <summary>
        /// 更新产品状态
        /// </summary>
        /// <returns></returns>
        public ActionResult UpdateStatus(int id)
        {
            // The form sends status, the new number to store, and type, which picks the field: 0
            // writes the review status and 1 writes the project status; other type values change
            // neither field.
            var product = _IZCSiteService.GetProjectItemById(id).AppendData as ZCProjects;
            var status = Convert.ToInt32(Request.Form["status"]);
            var productType = Convert.ToInt32(Request.Form["type"]);
            if (product != null)
            {
                //产品众筹审核
                if (productType == 0)
                {
                    //产生项目流水号
                    if (string.IsNullOrEmpty(product.WaterNum))
                        product.WaterNum = DateTime.Now.ToString("yyyyMMdd") + 0 + product.Id;
                    //当初审通过后，项目自动变成预热状态
                    if (status == 1)
                    {
                        //项目预热
                        product.ProjectStatus = (int)ProductStatus.Preheat;
                    }
                    product.ProjectCheckStatus = status;
                }
                if (productType == 1)
                {
                    product.ProjectStatus = status;
                }
                //结束众筹
                if (status == (int)ProductStatus.Success)
                {
                    product.ProjectFinancingEndTime = DateTime.Now;
                }


                // A missing project and a failed update both fall through to the same "审核失败"
                // reply, so the client cannot tell them apart.
                var result = _IProductSiteService.UpdateProduct(product);
                if (result.ResultType == OperationResultType.Success)
                {
                    return Json(new
                    {
                        msg = "审核成功",
                        status = (int)ResultFlag.Success,
                    });
                }
            }
            return Json(new
            {
                msg = "审核失败",
                status = (int)ResultFlag.Error,
            });
        }

        #endregion

        #region 回报管理
        /// <summary>
        /// 回报列表
        /// </summary>
        /// <returns></returns>
        public ActionResult ProductSupportRewardList(int id, int pageIndex = 1, int pageSize = 10)
        {
            ViewBag.Title = "回报列表";
            ViewBag.Tab = "ProductSupportRewardList";
            // The paged reward list is the model, and the parent project goes in ViewBag.product
            // so the page can show which project the tiers belong to.
            var list = _IProductSiteService.GetSupportRewardList(id, pageIndex, pageSize).AppendData as List<SupportReward>;
            var product = _IZCSiteService.GetProjectItemById(id).AppendData as ZCProjects;
            ViewBag.product = product;
            return View(list);
        }

        /// <summary>
        /// 添加支持回报
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult SupportRewardAdd(int id)
        {
            ViewBag.Title = "添加产品众筹回报";
            ViewBag.Tab = "SupportRewardAdd";
            // Only the project id is handed to the add form; the reward itself arrives later as a
            // posted list.
            ViewBag.productId = id;
            return View();
        }
        /// <summary>
        /// 添加产品众筹回报
        /// </summary>
        /// <param name="supportRewards"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult SupportRewardAdd(List<SupportReward> supportRewards)
        {
            //项目回报数量
            var index = Convert.ToInt32(Request.Form["index"]);
            if (supportRewards != null)
            {
                SupportReward reward = null;
                // Only the single-row branch replaces a null PeopleTopLimit or DistributionCost
                // with 0; in both branches the remaining places start equal to the top limit and
                // Subscription starts at zero.
                if (supportRewards.Count >1)
                {
                    reward = supportRewards[index];
                    reward.PeopleRemain = reward.PeopleTopLimit;
                    reward.Subscription = 0;
                }
                else
                {
                    reward = supportRewards[0];
                    if (!reward.PeopleTopLimit.HasValue)
                        reward.PeopleTopLimit = 0;
                    if (!reward.DistributionCost.HasValue)
                        reward.DistributionCost = 0;
                    reward.PeopleRemain = reward.PeopleTopLimit;
                    reward.Subscription = 0;
                }

                // Validation runs after the defaults are applied, so the amount and title are
                // checked on the chosen row only.
                if (reward.SupportMoney <= 0)
                {
                    return Json(new
                    {
                        msg = "支持金额必须大于0！",
                        status = (int)ResultFlag.Failed,
                        type = "Check"
                    });
                }
                if (string.IsNullOrEmpty(reward.RewardTitle))
                    return Json(new
                       {
                           msg = "必须填写回报标题",
                           status = (int)ResultFlag.Failed,
                           type = "Check"
                       });

                //判断是否为编辑
                if (reward.Id > 0)
                {
                    var etresult = _IProductSiteService.UpdateSupportRewar(reward);
                    if (etresult.ResultType == OperationResultType.Success)
                    {
                        return Json(new
                          {
                              msg = "修改成功",
                              status = (int)ResultFlag.Success,
                              type = "Update"
                          });
                    }
                    return Json(new
                        {
                            msg = "修改失败",
                            status = (int)ResultFlag.Error,
                            type = "Update"
                        });
                }
                var result = _IProductSiteService.InsertSupportRewar(reward).AppendData as SupportReward;
                if (result != null)
                {
                    return Json(new
                    {
                        msg = "保存成功",
                        status = (int)ResultFlag.Success,
                        id = result.Id,
                        type = "Insert"
                    });
                }
            }
            return Json(new
            {
                msg = "保存失败",
                status = (int)ResultFlag.Error,
                type = "Error"
            });
        }

        /// <summary>
        /// 删除回报
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult SupportRewardDelete(int id)
        {
            // Deletes by id and reports success or failure as a ResultFlag value; nothing here
            // checks whether the tier already has subscribers.
            var result = _IProductSiteService.DeleteSupportRewar(id);
            if (result.ResultType == OperationResultType.Success)
            {
                return Json(new
                {
                    msg = "删除成功",
                    status = (int)ResultFlag.Success
                });
            }
            return Json(new
            {
                msg = "删除失败",
                status = (int)ResultFlag.Error
            });
        }

        /// <summary>
        /// 编辑回报
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult SupportRewardEdit(int id = 0)
        {
            ViewBag.Tab = "SupportRewardEdit";
            // When the id is 0 or not found, the form gets a fresh SupportReward, so one view
            // serves both cases.
            var reward = _IProductSiteService.GetSupportRewardById(id).AppendData as SupportReward ?? new SupportReward();
            return View(reward);
        }

        /// <summary>
        /// 编辑回报
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult SupportRewardEdit(SupportReward model)
        {
            // Amount, title and content must all be present, checked in that order; each failure
            // returns status 10010 with its own message.
            if (model.SupportMoney <= 0)
                return Json(new
                {
                    status = 10010,
                    msg = "支持金额必须大于0",
                });
            if (string.IsNullOrEmpty(model.RewardTitle))
                return Json(new
                {
                    status = 10010,
                    msg = "请输入回报标题",
                });
            if (string.IsNullOrEmpty(model.RewardContent))
                return Json(new
                {
                    status = 10010,
                    msg = "请输入回报内容",
                });
            // This action only updates: a model with Id 0 skips the service call and gets the
            // 10050 "修改失败" reply.
            if (model.Id > 0)
            {
                var result = _IProductSiteService.UpdateSupportRewar(model);

                if (result.ResultType == OperationResultType.Success)
                {
                    return Json(new
                    {
                        status = (int)ResultFlag.Success,
                        msg = "修改成功",
                    });
                }

            }
            return Json(new
            {
                status = 10050,
                msg = "修改失败",
            });
        }
        #endregion

        #region 项目进展

        /// <summary>
        /// 项目进展
        /// </summary>
        /// <returns></returns>
        public ActionResult ProductEvolvesList(int id)
        {
            ViewBag.Title = "项目进展";
            ViewBag.Tab = "ProductEvolvesList";
            //项目进展
            var productEvolvesList = _IProductSiteService.GetProductEvolvesListByProductId(id).AppendData as List<ProductEvolves>;
            UEditorModel umeditor = new UEditorModel()
            {
                Id = "EvolvesContent",
                Content = ""
            };
            ViewBag.Editor = umeditor;
            ViewBag.projectId = id;
            return View(productEvolvesList);
        }

        /// <summary>
        /// 产品进展
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost, ValidateInput(false)]
        public ActionResult ProductEvolvesAdd(ProductEvolves model)
        {
            // ValidateInput(false) lets the HTML from the editor through request validation; only
            // empty content is refused, with the string code "10005".
            if (string.IsNullOrEmpty(model.EvolvesContent))
                return Json(new
                {
                    msg = "内容不能为空",
                    status = "10005",
                });
            var result = _IProductSiteService.InsertProductEvolves(model);
            if (result.ResultType == OperationResultType.Success)
            {
                return Json(new
                {
                    msg = "添加成功",
                    status = "10000",
                });
            }
            return Json(new
            {
                msg = "添加失败",
                status = "10005",
            });
        }
        #endregion

        #region 产品订单管理
        /// <summary>
        /// 订单列表
        /// </summary>
        /// <returns></returns>
        public ActionResult ProductOrders(int id, int pageIndex = 1, int pageSize = 13)
        {
            ViewBag.Title = "产品众筹订单";
            ViewBag.Tab = "ProductOrders";
            // Orders are fetched with a default page size of 13 and the true flag as given, then
            // the distinct buyer ids are resolved with a single user lookup, and the users are put
            // in ViewBag.userList for the view to match to orders.
            var result = _IProductSiteService.GetProductOrderByProducrId(id, pageIndex, pageSize, true, (int)ActionStatus.Search).AppendData as List<ProductOrders>;
            List<int> sourceUsers = result.Distinct(m => m.UserId).Select(m => Convert.ToInt32(m.UserId)).ToList();
            var resultUser = _IAccountUserSiteService.GetUserListByUserIdList(sourceUsers).AppendData as List<Users>;
            ViewBag.userList = resultUser;
            return View(result);
        }

        /// <summary>
        /// 订单批量发货
        /// </summary>
        /// <returns></returns>
        public ActionResult ProductOrdersLead()
        {
            // Shows only the upload form; the file is posted to Orderslead.
            return View();
        }

        /// <summary>
        /// 产品导入
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult Orderslead()
        {
            // Only the first uploaded file is read; a request with no files skips straight to the
            // redirect at the end.
            HttpFileCollection hfc = System.Web.HttpContext.Current.Request.Files;
            //如果有数据
            if (hfc.Count > 0)
            {
                string name = System.IO.Path.GetFileName(hfc[0].FileName);
                int size = hfc[0].ContentLength;//检索文件的大小

                string fileExtension = System.IO.Path.GetExtension(name);
                string fileOriginalName = System.IO.Path.GetFileNameWithoutExtension(name);
                // The limit is 4,096,000 bytes and the check is size >= limit, so a file of
                // exactly 4,096,000 bytes is refused and one of 4,095,999 is accepted.
                int fileSize = 4096000; //限制上传大小为4M
                string fileType = ".xls,.xlsx"; //限制上传类型为.xls和.xlsx文件
                // A timestamp is added before the extension so repeated uploads of the same sheet
                // are saved under different names in ~/Upload/Excel.
                string fileNewName = fileOriginalName + DateTime.Now.ToString("yyyyMMddhhmmss") + fileExtension;//构建新的文件名(非源文件名)
                // The extension is looked for inside the string ".xls,.xlsx"; a type or size error
                // returns JSON, while the import path ends in a redirect instead.
                if (fileExtension != null && !fileType.Contains(fileExtension))
                {
                    //文件上传类型不是.xls或.xlsx格式文件
                    return Json(new
                    {
                        msg = "文件类型不对，只能导入xls和xlsx格式的文件",
                        status = (int)ResultFlag.Error
                    });
                }
                else if (size >= fileSize)
                {
                    //文件上传内容超过4M，阻止上传
                    return Json(new
                    {
                        msg = "上传文件超过4M，不能上传",
                        status = (int)ResultFlag.Error
                    });
                }
                else
                {
                    string serverpath = Server.MapPath(@"~/Upload/Excel/");
                    string fileRootName = Path.Combine(serverpath, fileNewName);//保存文件的物理路径
                    //保存文件
                    hfc[0].SaveAs(fileRootName);
                    //读取excel转table
                    DataTable dt = MeltaRo.P2P.Common.ExcelHelper.ReadExcel(fileRootName, 1, 0);

                    if (dt != null)
                    {
                        Logger.Debug("导入开始");
                        if (dt.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                // Column 11 holds the courier name and column 12 the tracking
                                // number; rows with an empty column 11 are skipped, so only rows
                                // filled in for shipping are applied, and column 0 must hold the
                                // order id.
                                if (!string.IsNullOrEmpty(dt.Rows[i][11].ToString()))
                                {
                                    var orderId = Convert.ToInt32(dt.Rows[i][0]);
                                    Logger.Debug("订单Id=" + orderId);
                                    var orderItem = _IProductSiteService.GetProductOrderById(orderId).AppendData as ProductOrders;
                                    if (orderItem != null)
                                    {
                                        //查找用户
                                        var user = _IAccountUserSiteService.GetUserItemById(Convert.ToInt32(orderItem.UserId)).AppendData as Users;
                                        var product = _IZCSiteService.GetProjectItemById(Convert.ToInt32(orderItem.ProjectId)).AppendData as ZCProjects;
                                        Logger.Debug(DateTime.Now + "快递公司=" + dt.Rows[i][11]);
                                        Logger.Debug(DateTime.Now + "快递单号=" + dt.Rows[i][12]);
                                        orderItem.ExpressMailName = dt.Rows[i][11].ToString();
                                        orderItem.ExpressMailNo = dt.Rows[i][12].ToString();
                                        orderItem.IsSend = true;
                                        // The order is marked sent and saved; the update result is
                                        // not checked, and the notification is sent either way.
                                        _IProductSiteService.UpdateProductOrder(orderItem);
                                        // Loads the templates of message type 12 for the SMS, mail
                                        // and station modes and hands them with the order to the
                                        // shared notifier, which sends only the enabled ones.
                                        var msgCoreList = _IMessageSiteService.GetMessageCoreByTypeIdAndModeIds(12,
                                            new List<int?>() { (int)MessageModeEnum.SMS, (int)MessageModeEnum.Mail, (int)MessageModeEnum.Station }).AppendData as List<MessageCore>;
                                        CommonGetMessageCoreList(msgCoreList, user, orderItem, product);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Every import that passes the checks ends on the first-review list, whether or not
            // any rows were applied.
            return RedirectToAction("FirstTrialList", "Product");
        }

        public void ProductExport(int id)
        {
            // All of the project's orders are fetched without paging, and their buyers are loaded
            // in one batch as in ProductOrders.
            var result = _IProductSiteService.GetProductOrderByProducrId(id, false, 0, true).AppendData as List<ProductOrders>;
            List<int> sourceUsers = result.Distinct(m => m.UserId).Select(m => Convert.ToInt32(m.UserId)).ToList();
            var resultUser = _IAccountUserSiteService.GetUserListByUserIdList(sourceUsers).AppendData as List<Users>;


            Dictionary<string, string> dict = new Dictionary<string, string>();//字典表
            List<ProductOrdersExport> listExports = new List<ProductOrdersExport>();
            if (result != null)
            {
                foreach (var item in result)
                {
                    Users user = null;
                    // An order is exported only when its buyer is found in the batch; if the user
                    // lookup gives no list, no rows are added and ExExcel writes nothing.
                    if (resultUser != null)
                    {
                        user = resultUser.FirstOrDefault(m => m.Id == Convert.ToInt32(item.UserId));
                        if (user != null)
                        {
                            ProductOrdersExport p = new ProductOrdersExport
                            {
                                Id = item.Id,
                                OrderNo = item.OrderNo,
                                SupportMoney = Convert.ToDecimal(item.SupportMoney),
                                UserName = user.RealName,
                                UserPhone = user.Mobile,
                                ReceiveName = item.ReceiveName,
                                ReceiveAddress = item.ReceiveAddress,
                                ReceiveTel = item.ReceiveTel,
                                Invoice = item.Invoice,
                                OrderMark = item.OrderMark,
                                OrderTime = item.OrderTime,
                                ExpressMailName = item.ExpressMailName,
                                ExpressMailNo = item.ExpressMailNo,
                            };
                            listExports.Add(p);
                        }
                    }

                }
            }

            // Keys must match ProductOrdersExport property names and values become the header
            // cells; a key with no matching property is dropped from the header and the rows.
            dict.Add("Id", "订单Id");//添加列名
            dict.Add("OrderNo", "订单号");
            dict.Add("SupportMoney", "订单金额");
            dict.Add("UserName", "投资人名称");
            dict.Add("UserPhone", "投资人手机号");
            dict.Add("ReceiveName", "收货人");
            dict.Add("ReceiveAddress", "收货地址");
            dict.Add("ReceiveTel", "收货手机");
            dict.Add("Invoice", "发票抬头");
            dict.Add("OrderMark", "备注");
            dict.Add("OrderTime", "订单时间");
            dict.Add("ExpressMailName", "快递公司");
            dict.Add("ExpressMailNo", "快递单号");
            // The download is named from the current time down to the second with the .xls
            // extension, and ExExcel ends the response itself, which is why this action returns
            // void.
            ExExcel(listExports, DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls", dict);
        }

        /// <summary>
        /// Builds a tab-separated sheet by reflection and writes it straight to the current
        /// response; it returns without writing when there are no columns, no rows or no key
        /// matching a property.
        /// </summary>
        public static void ExExcel<T>(List<T> objList, string fileName, Dictionary<string, string> columnInfo)
        {
            if (columnInfo.Count == 0)
                return;
            if (objList.Count == 0)
                return;
            string excelString = "";
            // Properties are looked up on the runtime type of the first item, so every item in the
            // list is assumed to share that type.
            Type t = objList[0].GetType();
            List<PropertyInfo> propertyList = new List<PropertyInfo>();
            foreach (string propName in columnInfo.Keys)//设置导出文件的第一行
            {
                PropertyInfo property = t.GetProperty(propName);
                if (property != null)
                {
                    propertyList.Add(property);
                    // Each cell is followed by a tab and each row by a newline; with columns Id
                    // and OrderNo and one order (5, "A1") the text is the two header cells, then
                    // "5\tA1\t\n", and a null value becomes an empty cell.
                    excelString += columnInfo[propName] + "\t";
                }
            }
            if (propertyList.Count == 0)
                return;
            excelString += "\n";//另起一行添加数据
            foreach (T obj in objList)
            {
                foreach (PropertyInfo property in propertyList)
                {
                    excelString += property.GetValue(obj, null) + "\t";
                }
                excelString += "\n";
            }

            HttpResponse response = System.Web.HttpContext.Current.Response;
            // The text is encoded as GB2312 so the Chinese headers open correctly, and the
            // attachment header with an ms-excel content type makes the browser download it as a
            // spreadsheet.
            response.ContentEncoding = Encoding.GetEncoding("GB2312");//设置编码
            response.AppendHeader("Content-Disposition", "attachment;filename=" + fileName);//添加头信息，指定文件名  
            response.ContentType = "application/ms-excel";//指定返回的是一个不能被客户端读取的流，必须被下载  
            response.Write(excelString);
            // Response.End stops the request here, so nothing after this call in the action runs.
            response.End();
        }
        #endregion

        #region 系统消息
        /// <summary>
        /// 系统消息列表
        /// </summary>
        /// <returns></returns>
        public ActionResult SystemMsgList()
        {
            ViewBag.Title = "系统消息设置";
            ViewBag.Tab = "SystemMsgList";
            // Message types are the model, and the modes and all templates go to the view, which
            // lays out a grid of type by mode.
            var msgTypeList = _IMessageSiteService.GetMessageTypeList().AppendData as List<MessageTypes>;
            var msgModeList = _IMessageSiteService.GetMessageMode().AppendData as List<MessageMode>;
            var msgCoreList = _IMessageSiteService.GetMessageCoreList().AppendData as List<MessageCore>;
            ViewBag.msgCoreList = msgCoreList;
            ViewBag.msgModeList = msgModeList;
            if (Request.IsAjaxRequest()) return PartialView("_SystemMsgList", msgTypeList);
            return View(msgTypeList);
        }

        /// <summary>
        /// 更改消息启用状态
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult UpdateIsEable(int id)
        {
            // Form status 0 disables the template and any other number enables it.
            var status = Convert.ToInt32(Request.Form["status"]);
            var msgCore = _IMessageSiteService.GetMessageCoreById(id).AppendData as MessageCore;
            if (msgCore != null)
            {
                msgCore.IsEnable = status == 0 ? false : true;
            }
            // The update is called even when no template was found, and its result decides the
            // reply.
            if (_IMessageSiteService.UpdateIsEnable(msgCore).ResultType == OperationResultType.Success)
                return Json(new
                {
                    msg = "修改成功",
                    status = (int)ResultFlag.Success
                });
            return Json(new
            {
                msg = "修改失败",
                status = (int)ResultFlag.Error
            });
        }

        public ActionResult MsgDetails(int id)
        {
            ViewBag.Title = "系统消息设置";
            ViewBag.Tab = "SystemMsgList";
            var item = _IMessageSiteService.GetMessageCoreById(id).AppendData as MessageCore;
            if (item != null)
            {
                var items = _IMessageSiteService.GetMessageTypeById(Convert.ToInt32(item.TypeId)).AppendData as MessageTypes;
                if (items != null)
                {
                    ViewBag.MsgTypeName = items.MessageName;
                }
                // The detail view depends on the template's mode: SMS and station templates get
                // plain forms and mail gets an editor bound to Contents; an unknown mode or a
                // missing template falls back to MessageDetails.
                switch (item.ModeId)
                {
                    case (int)MessageModeEnum.SMS:
                        return View("MessageSMSDetails", item);
                    case (int)MessageModeEnum.Mail:
                        UEditorModel umeditor = new UEditorModel()
                        {
                            Id = "Contents",
                            Content = item.Contents,
                        };
                        ViewBag.UMeditor = umeditor;
                        return View("MessageEmailDetails", item);
                    case (int)MessageModeEnum.Station:
                        return View("MessageDetails", item);
                }
            }
            return View("MessageDetails", item);
        }

        [HttpPost, ValidateInput(false)]
        public ActionResult MsgDetails(MessageCore model)
        {
            // ValidateInput(false) lets the HTML of mail templates through; the posted template is
            // saved whole.
            var result = _IMessageSiteService.UpdateMessageCore(model);
            if (result.ResultType == OperationResultType.Success)
            {
                return Json(new
                    {
                        msg = "修改成功",
                        status = (int)ResultFlag.Success,
                    });
            }
            return Json(new
                {
                    msg = "修改失败",
                    status = (int)ResultFlag.Error,
                });
        }
        #endregion

        #region 系统配置

        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <returns></returns>
        public ActionResult SetEmail(int id)
        {
            ViewBag.Tab = "SetEmail";
            // When no configuration has this id, an empty one is shown so the same form can create
            // it.
            var item = _IMessageSiteService.GetEmailConfigurationById(id).AppendData as EmailConfiguration;
            if (item == null)
            {
                item = new EmailConfiguration();
            }
            return View(item);
        }

        /// <summary>
        /// 邮箱配置
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ActionResult UpdateEmail(EmailConfiguration model)
        {
            // Form type above zero means a test send: a mail goes to the posted address using the
            // posted settings, without saving them; type 0 saves the settings.
            var status = Convert.ToInt32(Request.Form["type"]);
            var email = Request.Form["email"];
            if (status > 0)
            {
                // "发送完成" is returned once EmailSend has run; the reply does not report whether the
                // mail was delivered.
                EmailHelper.EmailSend(model.SMTPService, model.EmailAccount, model.EmailPassWord, model.EmailNikeName, email, "测试邮件", "此邮件用作测试，请勿回复，谢谢！");
                return Json(new
                {
                    msg = "发送完成",
                    status = (int)ResultFlag.Success
                });
            }
            var result = _IMessageSiteService.UpdateEmailConfiguration(model);
            if (result.ResultType == OperationResultType.Success)
            {
                return Json(new
                {
                    msg = "修改成功",
                    status = (int)ResultFlag.Success
                });
            }
            return Json(new
            {
                msg = "修改失败",
                status = (int)ResultFlag.Error
            });
        }

        /// <summary>
        /// 短信配置
        /// </summary>
        /// <returns></returns>
        public ActionResult SetSMS(int id)
        {
            // Same pattern as SetEmail, with an empty SMSConfiguration as the fallback; the tab
            // value is the same as on the mail page.
            ViewBag.Tab = "SetEmail";
            var item = _IMessageSiteService.GetSMSConfigurationById(id).AppendData as SMSConfiguration;
            if (item == null)
            {
                item = new SMSConfiguration();
            }
            return View(item);
        }

        /// <summary>
        /// 短信配置
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult SetSMS(SMSConfiguration model)
        {
            // Type above zero sends a test SMS to the posted mobile number with the posted account
            // and interface settings and does not save them; type 0 saves.
            var status = Convert.ToInt32(Request.Form["type"]);
            var moblie = Request.Form["mobile"];
            if (status > 0)
            {
                SMS.CommonSmsSend(model.EnterpriseId, model.Account, model.PassWord, moblie, "测试短信接口，请勿回复，谢谢", model.Interface);
                return Json(new
                {
                    msg = "发送成功",
                    status = (int)ResultFlag.Success
                });
            }
            var result = _IMessageSiteService.UpdateSMSConfiguration(model);
            if (result.ResultType == OperationResultType.Success)
            {
                return Json(new
                {
                    msg = "修改成功",
                    status = (int)ResultFlag.Success
                });
            }
            return Json(new
            {
                msg = "修改失败",
                status = (int)ResultFlag.Error
            });
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 公共获取消息
        /// </summary>
        /// <param name="msgCoreList"></param>
        /// <param name="user"></param>
        /// <param name="order"></param>
        /// <param name="product"></param>
        private void CommonGetMessageCoreList(List<MessageCore> msgCoreList, Users user, ProductOrders order, ZCProjects product)
        {
            // Each enabled template is filled with {0} buyer nickname, {1} order time as
            // yyyy/MM/dd hh:mm:ss, {2} project name, {3} order number and {4} tracking number, so
            // a template "{0}: order {3}, tracking {4}" yields one line for this order.
            if (msgCoreList != null)
            {
                foreach (var item in msgCoreList)
                {
                    // Convert.ToBoolean turns a null IsEnable into false, so a template with no
                    // flag set is skipped.
                    if (Convert.ToBoolean(item.IsEnable))
                    {
                        switch (item.ModeId)
                        {
                            case (int)MessageModeEnum.SMS:
                                var strMobie = item.Contents.Replace("{0}", user.NickName).Replace("{1}", order.OrderTime.Value.ToString("yyyy/MM/dd hh:mm:ss")).Replace("{2}", product.ProjectName).Replace("{3}", order.OrderNo).Replace("{4}", order.ExpressMailNo);
                                // This SMS send takes only the number and text, unlike the test
                                // send in SetSMS, which passes the account settings in explicitly.
                                MeltaRo.P2P.Common.SMS.CommonSmsSend(user.Mobile, strMobie);
                                break;
                            case (int)MessageModeEnum.Mail:
                                // Mail always uses the configuration with id 1; when it is
                                // missing, the mail template is skipped and the other modes still
                                // send.
                                var msg_Mail = _IMessageSiteService.GetEmailConfigurationById(1).AppendData as EmailConfiguration;
                                if (msg_Mail != null)
                                {
                                    EmailHelper.EmailSend(msg_Mail.SMTPService, msg_Mail.EmailAccount, msg_Mail.EmailPassWord, msg_Mail.EmailNikeName, user.Email, item.Theme,
                                    item.Contents.Replace("{0}", user.NickName).Replace("{1}", order.OrderTime.Value.ToString("yyyy/MM/dd hh:mm:ss")).Replace("{2}", product.ProjectName).Replace("{3}", order.OrderNo).Replace("{4}", order.ExpressMailNo));
                                }
                                break;
                            case (int)MessageModeEnum.Station:
                                // A site message is stored as a ProjectTweet from sender 0 named
                                // "系统消息", addressed to the buyer and unread; the result of adding
                                // it is not checked.
                                var msg = new ProjectTweet();
                                msg.AddTime = DateTime.Now;
                                msg.FromUserId = 0;
                                msg.FromUserName = "系统消息";
                                msg.ToUserId = user.Id;
                                msg.ToUserName = user.RealName;
                                msg.SendTime = DateTime.Now;
                                msg.IsRead = false;
                                msg.SendContent = item.Contents.Replace("{0}", user.NickName).Replace("{1}", order.OrderTime.Value.ToString("yyyy/MM/dd hh:mm:ss")).Replace("{2}", product.ProjectName).Replace("{3}", order.OrderNo).Replace("{4}", order.ExpressMailNo);
                                var addProjectTweetResult = _IAccountUserSiteService.AddProjectTweet(msg, true);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }
        #endregion

        #region 前台众筹管理相关
        /// <summary>
        /// 判断是否能创建产品
        /// </summary>
        /// <returns></returns>
        public ActionResult GetProductCount(int type)
        {
            // AppendData is unboxed to int, so the service has to return a boxed count.
            var productTotal = (int)_IZCSiteService.GetProductCount().AppendData;
            // Once five or more projects exist, status 10500 is returned with the limit message,
            // whichever type was asked for.
            if (productTotal >= 5)
            {
                return Json(new
                {
                    msg = "您当前使用的是试用版，项目发布总数不能超过5个，请删除项目后再发布",
                    status = 10500,
                });
            }
            // On success msg carries a path, not text: type 0 gives "/Act/ProjectAct" and any
            // other type gives "/Product/ProductAdd".
            if (type == 0)
            {
                return Json(new
                {
                    msg = "/Act/ProjectAct",
                    status = (int)ResultFlag.Success,
                });
            }
            return Json(new
            {
                msg = "/Product/ProductAdd",
                status = (int)ResultFlag.Success,
            });
        }
        #endregion
    }
}
