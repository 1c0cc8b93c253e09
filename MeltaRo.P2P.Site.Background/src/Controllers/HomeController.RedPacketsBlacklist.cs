/*
 * Admin back-office actions that list carousel images, disabled users, user red packets and
 * project tweets, each one page at a time, by casting a site service's AppendData to a list. The
 * POST actions for images and disabled users first apply a bulk operation to a comma-separated id
 * string and then load the page, so the returned list already reflects that deletion or
 * activation. Red packet lists are post-processed by looking up each owner and appending a bar and
 * a name, or a placeholder text, to Description. AJAX requests get the partial view and other
 * requests get the full view.
 */
using System;
using System.Web.Mvc;
using System.Collections.Generic;
using System.Linq;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Data.Model.Settings;
using MeltaRo.P2P.Data.Model.User;
using System.Data.OleDb;
using System.Data;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Data.Model.UIs;
using MeltaRo.P2P.Site.Models.Account;
using MeltaRo.P2P.Site.Models;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using MeltaRo.P2P.Data.Model.Banks;
using MeltaRo.P2P.Data.Model.Product;
using MeltaRo.P2P.Data.Model.Loans;

namespace MeltaRo.P2P.Site.Background.Controllers
{
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// id is the page number passed to the service, and pageIndex replaces it only when larger.
        /// So pageIndex=3 with the default id=1 fetches page 3, while id=4 with pageIndex=1 keeps
        /// page 4.
        /// </summary>
        [HttpPost]
        public ActionResult HomeImage(int pageSize = 10, int TerminalValue = -1, int Place = -1, int type = 0, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "轮播图列表"; ViewBag.Tab = "HomeImage";

            if (pageIndex > id)
            {
                id = pageIndex;
            }
            if (!string.IsNullOrEmpty(ids))
            {
                // Entries that don't parse as integers are skipped, so "5,x,,7" yields [5,7]. A
                // string with no valid number performs no action.
                string[] spltids = ids.Split(new char[] { ',' });
                List<int> idslist = new List<int>();
                int _id;
                foreach (var _ids in spltids)
                {
                    if (int.TryParse(_ids, out _id))
                        idslist.Add(_id);

                }
                // type 0 deletes the selected images and any other value activates them. The
                // single-id overload is used when exactly one id parsed.
                if (type == 0)
                {
                    if (idslist.Count() > 1)
                        _IUISiteService.DeleteHomeImage(idslist);
                    else if (idslist.Count() == 1)
                        _IUISiteService.DeleteHomeImage(idslist[0]);

                }
                else
                {
                    if (idslist.Count() > 1)
                        _IUISiteService.HomeImageActivate(idslist, true);
                    else if (idslist.Count() == 1)
                        _IUISiteService.HomeImageActivate(idslist[0], true);

                }

            }
            // The service overload depends on which filters are set: TerminalValue above 0 turns
            // on the terminal filter, and a Place other than -1 turns on the place filter. With no
            // terminal filter, a place goes through GetHomeImagesByPlace instead. If AppendData is
            // not a List<HomeImages>, the as cast leaves obj null and the view receives null.
            List<HomeImages> obj = null;
            if (TerminalValue > 0)
            {
                if (Place == -1)
                {
                    obj = _IUISiteService.GetHomeImages(id, pageSize, name, TerminalValue).AppendData as List<HomeImages>;
                }
                else
                {
                    obj = _IUISiteService.GetHomeImages(id, pageSize, name, TerminalValue, Place).AppendData as List<HomeImages>;
                }
            }
            else
            {
                if (Place == -1)
                {
                    obj = _IUISiteService.GetHomeImages(id, pageSize, name).AppendData as List<HomeImages>;
                }

                else
                {
                    obj = _IUISiteService.GetHomeImagesByPlace(id, pageSize, name, Place).AppendData as List<HomeImages>;
                }
            }
            if (Request.IsAjaxRequest()) return PartialView("_HomeImage", obj);
            return View(obj);
        }

        public ActionResult UpLoadad(string file)
        {
            file = @"C:\Users\Administrator\Desktop\中国行政区划代码_2012_Excel.xls";
            //定义一个返回的值
            string x = string.Empty;
            //连接
            string str = "Provider=Microsoft.Jet.OLEDB.4.0" + ";Data Source=" + file + "; Extended Properties=Excel 8.0;";
            // Reads every row of the named worksheet through the Jet OLE DB provider with Excel
            // 8.0 extended properties, the setting for .xls workbooks.
            OleDbDataAdapter da = new OleDbDataAdapter("SELECT * FROM [全国行政区划代码$]", str);
            DataSet ds = new DataSet();
            da.Fill(ds, "ExcelInfo");
            DataTable dt = ds.Tables["ExcelInfo"].DefaultView.ToTable();
            List<Address> alist = new List<Address>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {

                    // Column 0 becomes ZIP and column 1 fills both Name and Description. Each row
                    // is sent in its own AddressAct call, so an exception thrown by one call stops
                    // the loop at that row.
                    Address m = new Address();
                    m.Name = dt.Rows[i][1].ToString();
                    m.ZIP = dt.Rows[i][0].ToString();
                    m.Description = dt.Rows[i][1].ToString();
                    OperationResult O = _IBankSiteService.AddressAct(m);
                
            }
            // The message is set after the loop without looking at any AddressAct result.
            x = "导入成功！";
            //以 json 格式出值
            return new JsonResult { Data = x };
        }

        /// <summary>
        /// The GET version always asks for ten users with an empty name filter, and id selects the
        /// page.
        /// </summary>
        public ActionResult DisableUser(int id = 1)
        {
            ViewBag.Title = "黑名单列表"; ViewBag.Tab = "DisableUser";

            List<Data.Model.User.Users> obj = _IAccountUserSiteService.GetAllDisableUserList(id, 10, "").AppendData as List<Data.Model.User.Users>;
            if (Request.IsAjaxRequest()) return PartialView("_DisableUser", obj);
            return View(obj);
        }

        public ActionResult RedPacket()
        {

            ViewBag.Title = "红包列表"; ViewBag.Tab = "RedPacket";
            // Takes the first default SysSetting (page 1, size 1) and gives the view its
            // RedPacketSwitch as a lowercased string. When no default setting exists, the switch
            // reads "false".
            var redpacket = _ISettingSiteService.GetSysSettingList(n => n.Default == true, 1, 1).AppendData as IList<Data.Model.Settings.SysSetting>;
            if (redpacket == null || redpacket.Count == 0)
            {
                ViewData["SwitchRedRedPacket"] = "false";
            }
            else
            {
                ViewData["SwitchRedRedPacket"] = redpacket[0].RedPacketSwitch.ToString().ToLower();
            }
            // First page of ten red packets, with a predicate that matches every record.
            var list = _IAccountUserSiteService.GetUserRedPacketList(n => true, 1, 10).AppendData as List<Data.Model.User.UserRedPacket>;

            Users U;
            // Each packet costs one extra user lookup. Description is rewritten on the returned
            // objects as the original text, a bar, and then the owner's Name, or the placeholder
            // text when the lookup yields no Users.
            foreach (var redpack in list)
            {
                U = _IAccountUserSiteService.GetUserItemById(redpack.UsersId).AppendData as Users;
                if (U != null)
                {
                    redpack.Description = redpack.Description + "|" + U.Name;
                }
                else
                {
                    redpack.Description = redpack.Description + "|" + "用户已删除";

                }
            }

            return View(list);
        }

        /// <summary>
        /// Every path returns the _RedPacket partial view, and the request's page and size are used
        /// in every path.
        /// </summary>
        [HttpPost]
        public ActionResult RedPacket(int pageSize = 10, int type = 0, string name = "", int pageIndex = 1)
        {
            ViewBag.Title = "红包列表"; ViewBag.Tab = "RedPacket";
           
            var rps = new List<Data.Model.User.UserRedPacket>();
            // A non-blank name uses the name-and-type search overload and returns early, so the
            // type branch below runs only without a name.
            if (!string.IsNullOrWhiteSpace(name))
            {
                rps = _IAccountUserSiteService.GetUserRedPacketList(name, type, pageIndex, pageSize).AppendData as List<Data.Model.User.UserRedPacket>;
                Users U;
                foreach (var redpack in rps)
                {
                    U = _IAccountUserSiteService.GetUserItemById(redpack.UsersId).AppendData as Users;
                    if (U != null)
                    {
                        redpack.Description = redpack.Description + "|" + U.Name;
                    }
                    else
                    {
                        redpack.Description = redpack.Description + "|" + "用户已删除";

                    }
                }
                return PartialView("_RedPacket", rps);

            }
            // type 0 lists every packet, and any other value keeps only packets whose Type equals
            // it.
            if (type == 0)
            {
                rps = _IAccountUserSiteService.GetUserRedPacketList(n => true, pageIndex, pageSize).AppendData as List<Data.Model.User.UserRedPacket>;
            }
            else
            {
                rps = _IAccountUserSiteService.GetUserRedPacketList(n => n.Type == type, pageIndex, pageSize).AppendData as List<Data.Model.User.UserRedPacket>;
            }
            Users U1;
            // Same owner-name suffixing as in the GET action, applied to whichever list the type
            // branch produced.
            foreach (var redpack in rps)
            {
                U1 = _IAccountUserSiteService.GetUserItemById(redpack.UsersId).AppendData as Users;
                if (U1 != null)
                {
                    redpack.Description = redpack.Description + "|" + U1.Name;
                }
                else
                {
                    redpack.Description = redpack.Description + "|" + "用户已删除";

                }
            }

            return PartialView("_RedPacket", rps);
        }
        /// <summary>
        /// Follows the HomeImage POST flow: pageIndex can raise id, and parsed ids are deleted for
        /// type 0 or activated otherwise. The disabled-user page is then loaded with the name
        /// filter, so the result excludes the users just changed only if the service drops them.
        /// </summary>
        [HttpPost]
        public ActionResult DisableUser(int pageSize = 10, int type = 0, string name = "", int id = 1, string ids = "", int pageIndex = 1)
        {
            ViewBag.Title = "黑名单列表"; ViewBag.Tab = "DisableUser";

            if (pageIndex > id)
            {
                id = pageIndex;
            }
            if (!string.IsNullOrEmpty(ids))
            {
                string[] spltids = ids.Split(new char[] { ',' });
                List<int> idslist = new List<int>();
                int _id;
                foreach (var _ids in spltids)
                {
                    if (int.TryParse(_ids, out _id))
                        idslist.Add(_id);

                }
                if (type == 0)
                {
                    if (idslist.Count() > 1)
                        _IAccountUserSiteService.DeleteUser(idslist);
                    else if (idslist.Count() == 1)
                        _IAccountUserSiteService.DeleteUser(idslist[0]);

                }
                else
                {
                    if (idslist.Count() > 1)
                        _IAccountUserSiteService.UserActivate(idslist, true);
                    else if (idslist.Count() == 1)
                        _IAccountUserSiteService.UserActivate(idslist[0], true);

                }

            }
            List<Users> obj = _IAccountUserSiteService.GetAllDisableUserList(id, pageSize, name).AppendData as List<Users>;
            if (Request.IsAjaxRequest()) return PartialView("_DisableUser", obj);
            return View(obj);
        }

        /// <summary>
        /// Page id of project tweets, ten per page, with an empty filter string.
        /// </summary>
        public ActionResult Messages(int id = 1)
        {
            ViewBag.Title = "消息管理"; ViewBag.Tab = "Messages";

            List<ProjectTweet> obj = _IAccountUserSiteService.GetProjectTweetList(id, 10, "").AppendData as List<Data.Model.User.ProjectTweet>;
            if (Request.IsAjaxRequest()) return PartialView("_Messages", obj);
            return View(obj);
        }
    }
}
