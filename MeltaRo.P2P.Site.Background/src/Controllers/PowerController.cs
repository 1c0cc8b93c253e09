/*
 * Serves the back-office pages that manage powers, roles, the powers granted to each role and the
 * roles given to each admin, with every read and write going through the injected site service.
 * The four areas share one pattern. A GET list action loads page id with size 10 and no name
 * filter. A POST list action of the same name first deletes any posted ids and then reloads with
 * the posted size and filter. A Page action fills an edit form, and a Save action answers with the
 * JSON string "ok" or "no". Ajax requests get the partial list view and other requests the full
 * view; service payloads are unwrapped from AppendData with an as cast, so a payload of another
 * type becomes null rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Data.Model.Admins;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models;
using MeltaRo.P2P.Site.Models.ZC;

namespace MeltaRo.P2P.Site.Background.Controllers
{
    /// <summary>
    /// Exported for MEF so the composition container can create the controller and fill its
    /// [Import] members.
    /// </summary>
    [Export]
    public class PowerController : BaseController
    {
        #region Inject

        /// <summary>
        /// Set by MEF composition; every action here calls through it, so it must be filled before
        /// any action runs.
        /// </summary>
        [Import]
        protected IZCSiteService _ZCSiteService { get; set; }

        #endregion Inject

        #region 权限管理模块

        /// <summary>
        /// 权限
        /// </summary>
        /// <returns></returns>
        public ActionResult PowerList(int id = 1)
        {
            ViewBag.Tab = "PowerList";
            // The GET overload fixes the page size at 10 and passes an empty name filter; only the
            // POST overload lets the client choose either.
            List<ZCPower> dataList = _ZCSiteService.GetPowerList(id, 10, "").AppendData as List<ZCPower>;
            if (Request.IsAjaxRequest())
                return PartialView("_PowerList", dataList);
            return View(dataList);
        }

        /// <summary>
        /// 权限
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult PowerList(int id = 1, int type = 0, int pageSize = 10, string name = "", string ids = "", int pageIndex = 1)
        {
            ViewBag.Tab = "PowerList";
            // Both id and pageIndex can carry the page number and the larger one is used, e.g.
            // id=1, pageIndex=3 loads page 3, while id=4, pageIndex=2 stays on page 4.
            if (pageIndex > id)
            {
                id = pageIndex;
            }
            if (!string.IsNullOrEmpty(ids))
            {
                // ids is a comma list such as "3,x,7"; entries that fail int.TryParse are skipped
                // silently, so this yields {3,7}.
                string[] idsArray = ids.Split(',');
                List<int> idsList = new List<int>();
                foreach (string strId in idsArray)
                {
                    int tempId;
                    if (int.TryParse(strId, out tempId))
                        idsList.Add(tempId);
                }
                // Only type 0 deletes; any other type just reloads the list. Several ids use the
                // list overload, one id the single overload, and if nothing parsed nothing is
                // deleted.
                if (type == 0)
                {
                    if (idsList.Count() > 1)
                        _ZCSiteService.DeletePower(idsList);
                    else if (idsList.Count() == 1)
                        _ZCSiteService.DeletePower(idsList[0]);
                }
            }
            // The list is read after any deletion, so the returned page no longer shows the
            // removed rows.
            List<ZCPower> dataList = _ZCSiteService.GetPowerList(id, pageSize, name).AppendData as List<ZCPower>;
            if (Request.IsAjaxRequest())
                return PartialView("_PowerList", dataList);
            return View(dataList);
        }

        /// <summary>
        /// 编辑获取权限
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult PowerPage(int id = 0)
        {
            ZCPower entity = new ZCPower();
            // The default id 0, or any id not above zero, gives a blank entity for a create form;
            // a positive id loads the stored record.
            if (id > 0)
            {
                entity = _ZCSiteService.GetPowerById(id).AppendData as ZCPower;
            }
            return PartialView(entity);
        }

        /// <summary>
        /// 后台权限保存
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult PowerSave(ZCPowerModel m)
        {
            // Only the result type is examined; the view receives "ok" or "no" and nothing else
            // from the OperationResult.
            OperationResult opResult = _ZCSiteService.PowerSave(m);
            if (opResult.ResultType == OperationResultType.Success)
            {
                return Json("ok");
            }
            else
                return Json("no");
        }

        #endregion 权限管理模块

        #region 角色权限管理模块

        /// <summary>
        /// 角色权限
        /// </summary>
        /// <returns></returns>
        public ActionResult RoleList(int id = 1)
        {
            ViewBag.Tab = "RoleList";
            // Same paging as PowerList: fixed size 10 and empty name filter on GET.
            List<Role> dataList =
                _ZCSiteService.GetRoleList(id, 10, "").AppendData as List<Role>;
            if (Request.IsAjaxRequest())
                return PartialView("_RoleList", dataList);
            return View(dataList);
        }

        /// <summary>
        /// 角色权限
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult RoleList(int id = 1, int type = 0, int pageSize = 10, string name = "", string ids = "", int pageIndex = 1)
        {
            ViewBag.Tab = "RoleList";
            // Larger of id and pageIndex wins, as in the PowerList POST action.
            if (pageIndex > id)
            {
                id = pageIndex;
            }
            if (!string.IsNullOrEmpty(ids))
            {
                // Non-numeric entries in ids are dropped before any role is deleted.
                string[] idsArray = ids.Split(',');
                List<int> idsList = new List<int>();
                foreach (string strId in idsArray)
                {
                    int tempId;
                    if (int.TryParse(strId, out tempId))
                        idsList.Add(tempId);
                }
                // Type 0 deletes roles, by list when more than one id parsed and singly when
                // exactly one did.
                if (type == 0)
                {
                    if (idsList.Count() > 1)
                        _ZCSiteService.DeleteRole(idsList);
                    else if (idsList.Count() == 1)
                        _ZCSiteService.DeleteRole(idsList[0]);
                }
            }
            // Reloaded after deletion with the posted page size and name filter.
            List<Role> dataList =
                _ZCSiteService.GetRoleList(id, pageSize, name).AppendData as List<Role>;
            if (Request.IsAjaxRequest())
                return PartialView("_RoleList", dataList);
            return View(dataList);
        }

        /// <summary>
        /// 编辑获取角色权限
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult RolePage(int id = 0)
        {
            Role entity = new Role();
            // Non-positive id gives an empty Role for creating; a positive id loads the existing
            // one.
            if (id > 0)
            {
                entity = _ZCSiteService.GetRoleById(id).AppendData as Role;
            }
            return PartialView(entity);
        }

        /// <summary>
        /// 后台角色保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult RoleSave(RolesModel model)
        {
            // Result type alone decides between "ok" and "no".
            OperationResult opResult = _ZCSiteService.RoleSave(model);
            if (opResult.ResultType == OperationResultType.Success)
            {
                return Json("ok");
            }
            else
                return Json("no");
        }

        /// <summary>
        /// 用户角色权限
        /// </summary>
        /// <returns></returns>
        public ActionResult RolePowerList(int id = 1)
        {
            ViewBag.Tab = "RolePowerList";
            // Role-power assignments are paged the same way, 10 per page with no filter on GET.
            List<ZCRolePower> dataList = _ZCSiteService.GetRolePowerList(id, 10, "").AppendData as List<ZCRolePower>;
            if (Request.IsAjaxRequest())
            {
                return PartialView("_RolePowerList", dataList);
            }
            return View(dataList);
        }

        /// <summary>
        /// 用户角色权限
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult RolePowerList(int id = 1, int type = 0, int pageSize = 10, string name = "", string ids = "", int pageIndex = 1)
        {
            ViewBag.Tab = "RolePowerList";
            // Larger of id and pageIndex becomes the page loaded.
            if (pageIndex > id)
            {
                id = pageIndex;
            }
            if (!string.IsNullOrEmpty(ids))
            {
                string[] idsArray = ids.Split(',');
                List<int> idsList = new List<int>();
                foreach (string strId in idsArray)
                {
                    int tempId;
                    if (int.TryParse(strId, out tempId))
                        idsList.Add(tempId);
                }
                if (type == 0)
                {
                    // Deletes role-power records only when type is 0, choosing the list or single
                    // overload by how many ids parsed.
                    if (idsList.Count() > 1)
                        _ZCSiteService.DeleteRolePower(idsList);
                    else if (idsList.Count() == 1)
                        _ZCSiteService.DeleteRolePower(idsList[0]);
                }
            }
            // Read after deletion so removed assignments are gone from the response.
            List<ZCRolePower> dataList = _ZCSiteService.GetRolePowerList(id, pageSize, name).AppendData as List<ZCRolePower>;
            if (Request.IsAjaxRequest())
                return PartialView("_RolePowerList", dataList);
            return View(dataList);
        }

        /// <summary>
        /// 编辑获取用户角色权限
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult RolePowerPage(int id = 0)
        {
            ZCRolePower entity = new ZCRolePower();
            if (id > 0)
            {
                // Only an existing record sets ReadOnly; a new one leaves it unset.
                ViewBag.ReadOnly = true;
                entity = _ZCSiteService.GetRolePowerById(id).AppendData as ZCRolePower;
                // HavePower holds the stored PowerId, the comma-joined ids written by
                // RolePowerSave; a null value is replaced with an empty string.
                ViewData["HavePower"] = entity.PowerId;
                if (ViewData["HavePower"] == null)
                {
                    ViewData["HavePower"] = "";
                }
            }
            // The parameterless list overloads supply the role and power choices, loaded whether
            // or not id was positive.
            List<Role> roleList = _ZCSiteService.GetRoleList().AppendData as List<Role>;
            ViewBag.Role = roleList;

            List<ZCPower> powerList = _ZCSiteService.GetPowerList().AppendData as List<ZCPower>;
            ViewBag.Power = powerList;

            return PartialView(entity);
        }

        /// <summary>
        /// 后台角色权限保存
        /// </summary>
        /// <param name="id"></param>
        /// <param name="roleId"></param>
        /// <param name="powers"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult RolePowerSave(int id, string roleId, string[] powers)
        {
            // The model gets the role name looked up from roleId, plus two comma-joined strings
            // built from powers: names and ids in matching order.
            RolePowerModel entity = new RolePowerModel();

            entity.Id = id;
            entity.RoleId = roleId;
            // roleId is posted as a string; Convert.ToInt32 throws FormatException on non-numeric
            // text, and this lookup runs before powers is checked.
            Role role = _ZCSiteService.GetRoleById(Convert.ToInt32(roleId)).AppendData as Role;
            entity.RoleName = role.Name;
            // With no powers selected nothing is saved and the client gets "no".
            if (powers == null || powers.Length == 0)
                return Json("no");
            string powerName = "";
            foreach (var item in powers)
            {
                // One service call per selected power, e.g. powers {"1","4"} naming A and D gives
                // "A,D".
                ZCPower power = _ZCSiteService.GetPowerById(Convert.ToInt32(item)).AppendData as ZCPower;
                powerName += power.PowerName + ",";
            }
            // Drops the trailing comma from the name list; the paired loops keep names and ids in
            // the same order as powers. An empty powers array is answered with "no" above, so
            // the string is never empty here.
            powerName = powerName.Substring(0, powerName.Length - 1);
            entity.PowerName = powerName;
            // PowerId stores the posted strings unchanged, joined with commas, e.g. "1,4".
            string powerId = "";
            foreach (var item in powers)
            {
                powerId += item + ",";
            }
            powerId = powerId.Substring(0, powerId.Length - 1);
            entity.PowerId = powerId;
            // Success of the save alone decides "ok" versus "no".
            OperationResult opResult = _ZCSiteService.RolePowerSave(entity);
            if (opResult.ResultType == OperationResultType.Success)
            {
                return Json("ok");
            }
            else
                return Json("no");
        }

        #endregion 角色权限管理模块

        #region 管理员角色关系

        /// <summary>
        /// 管理员角色关系
        /// </summary>
        /// <returns></returns>
        public ActionResult UserAdminRoleList(int id = 1)
        {
            ViewBag.Tab = "UserAdminRoleList";
            // Admin-role links are paged like the other lists, 10 per page with no filter on GET.
            List<UserAdminRole> dataList = _ZCSiteService.GetUserAdminRoleList(id, 10, "").AppendData as List<UserAdminRole>;
            if (Request.IsAjaxRequest())
            {
                return PartialView("_UserAdminRoleList", dataList);
            }
            return View(dataList);
        }

        /// <summary>
        /// 管理员角色关系
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult UserAdminRoleList(int id = 1, int type = 0, int pageSize = 10, string name = "", string ids = "", int pageIndex = 1)
        {
            ViewBag.Tab = "UserAdminRoleList";
            // Larger of id and pageIndex is the page loaded.
            if (pageIndex > id)
            {
                id = pageIndex;
            }
            if (!string.IsNullOrEmpty(ids))
            {
                // Unparseable ids are skipped, so a malformed list can delete fewer links than
                // posted.
                string[] idsArray = ids.Split(',');
                List<int> idsList = new List<int>();
                foreach (string strId in idsArray)
                {
                    int tempId;
                    if (int.TryParse(strId, out tempId))
                        idsList.Add(tempId);
                }
                if (type == 0)
                {
                    // Type 0 deletes admin-role links, by list or singly depending on how many ids
                    // parsed.
                    if (idsList.Count() > 1)
                        _ZCSiteService.DeleteUserAdminRole(idsList);
                    else if (idsList.Count() == 1)
                        _ZCSiteService.DeleteUserAdminRole(idsList[0]);
                }
            }
            // Read after deletion with the posted size and name filter.
            List<UserAdminRole> dataList =
                _ZCSiteService.GetUserAdminRoleList(id, pageSize, name).AppendData as List<UserAdminRole>;
            if (Request.IsAjaxRequest())
                return PartialView("_UserAdminRoleList", dataList);
            return View(dataList);
        }

        /// <summary>
        /// 编辑获取管理员角色关系
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult UserAdminRolePage(int id = 0)
        {
            UserAdminRole entity = new UserAdminRole();
            if (id > 0)
            {
                // As in RolePowerPage, only an existing link sets ReadOnly.
                ViewBag.ReadOnly = true;
                entity = _ZCSiteService.GetUserAdminRoleById(id).AppendData as UserAdminRole;
                // HaveRole holds the stored RoleId, the comma-joined ids written by
                // UserAdminRoleSave; null becomes an empty string.
                ViewData["HaveRole"] = entity.RoleId;
                if (ViewData["HaveRole"] == null)
                {
                    ViewData["HaveRole"] = "";
                }
            }
            List<Role> roleList = _ZCSiteService.GetRoleList().AppendData as List<Role>;
            ViewBag.Role = roleList;

            // Admin choices come from the site service, loaded for both new and existing links.
            List<Admin> userList = _ZCSiteService.GetAdminList().AppendData as List<Admin>;
            ViewBag.Admin = userList;

            return PartialView(entity);
        }

        /// <summary>
        /// 后台用户角色保存
        /// </summary>
        /// <param name="id"></param>
        /// <param name="userId"></param>
        /// <param name="roles"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult UserAdminRoleSave(int id, int userId, string[] roles)
        {
            // Mirrors RolePowerSave, but joins the ids before looking up the names.
            UserAdminRoleModel entity = new UserAdminRoleModel();

            entity.Id = id;
            entity.UserId = userId;
            // The admin name comes from _IAccountAdminSiteService, which this class does not
            // declare and so inherits from BaseController; this lookup runs before roles is
            // checked.
            Admin userAdmin = _IAccountAdminSiteService.GetAdmin(userId).AppendData as Admin;
            entity.UserName = userAdmin.Name;
            if (roles == null || roles.Length == 0)
                return Json("no");
            string roleId = "";
            foreach (var item in roles)
            {
                roleId += item + ",";
            }
            // Same comma-join as RolePowerSave, e.g. roles {"2","5"} becomes "2,5". An empty roles
            // array is answered with "no" above, so at least one role must be posted.
            roleId = roleId.Substring(0, roleId.Length - 1);
            entity.RoleId = roleId;
            string roleName = "";
            foreach (var item in roles)
            {
                // One service call per selected role, e.g. roles {"2","5"} naming X and Y gives
                // RoleName "X,Y".
                Role role = _ZCSiteService.GetRoleById(Convert.ToInt32(item)).AppendData as Role;
                roleName += role.Name + ",";
            }
            roleName = roleName.Substring(0, roleName.Length - 1);
            entity.RoleName = roleName;
            // RoleId and RoleName reach the service as parallel comma lists in the posted order.
            OperationResult opResult = _ZCSiteService.UserAdminRoleSave(entity);
            if (opResult.ResultType == OperationResultType.Success)
            {
                return Json("ok");
            }
            else
                return Json("no");
        }

        #endregion

        /// <summary>
        /// Renders the Error view with no model.
        /// </summary>
        public ActionResult Error()
        {
            return View();
        }
    }
}
