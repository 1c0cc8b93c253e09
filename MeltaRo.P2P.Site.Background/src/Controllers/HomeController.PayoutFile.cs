/*
 * These HomeController actions show a user's details and apply an uploaded payout-result
 * spreadsheet to withdrawal records and user balances. The upload action saves the file and reads
 * it with ExcelHelper. For each row it finds a withdrawal by the id in column 18 and reads the
 * code in column 19. Code "0000" marks the withdrawal Passed and releases the frozen amount; any
 * other code refunds it to available money, writes a ChangeAssetsLog entry and sends
 * notifications. Withdrawals already Passed or Refused are left unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.ComponentModel.Composition;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models.Background;
using MeltaRo.P2P.Data.Model.Settings;
using Webdiyer.WebControls.Mvc;
using MeltaRo.P2P.Data.Model.Zc;
using MeltaRo.P2P.Data.Model.User;
using MeltaRo.P2P.Common.MyEnum;
using MeltaRo.P2P.Data.Model.Zc.Query;
using MeltaRo.P2P.Data.Model.Payment.Query;
using MeltaRo.P2P.Data.Model.Settings.Message;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Data.Model.User.Query;

namespace MeltaRo.P2P.Site.Background.Controllers
{
    public partial class HomeController : BaseController
    {
        /// <summary>
        /// 查看用户详情
        /// </summary>
        /// <returns></returns>
        public ActionResult GetUserAllInfo(int id = 0)
        {
            ViewBag.Title = "用户详细信息";
            ViewBag.Tab = "GetUserAllInfo";

            //查询用户信息
            var user = _IAccountUserSiteService.GetUserItemById(id).AppendData as Users;

            //查询用户充值列表
            var userPayList = _IAccountUserSiteService.GetUserPayList(id).AppendData as List<UserPay>;

            //会员用户提现列表
            var userWithdrawList = _IAccountUserSiteService.GetUserWithdrawsList(id).AppendData as List<UserWithdraw>;

            return View(user);
        }

        /// <summary>
        /// 读取Excel批量数据
        /// </summary>
        /// <returns></returns>
        public ActionResult GetExcelContent()
        {
            ViewBag.Title = "提现文件回盘";
            ViewBag.Tab = "GetExcelContent";
            return View();
        }

        /// <summary>
        /// 文件回盘
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult test()
        {
            // The upload field must be named "file1". With no file, nothing is processed and the
            // action still redirects to the success page.
            var file = Request.Files["file1"];
            if (file != null)
            {
                //检查文件大小和格式
                string filename = Path.GetFileName(file.FileName);  //获取客户端文件的名称
                int filesize = file.ContentLength;        //获取上传文件的文件大小(单位为byte)
                string fileEx = Path.GetExtension(filename);  //获取文件的扩展名
                string noFileEx = Path.GetFileNameWithoutExtension(filename); //不带扩展名称的文件名称
                // A file of exactly 4096000 bytes is rejected, because the check below uses >=.
                int MaxSize = 4096000; //我们定义上传文件的最大值为4M = 4096000byte
                string FileType = ".xls,.xlsx";  //定义上传文件的类型字符串

                // The stored name is the original stem, then a timestamp of year, month, day,
                // 12-hour clock hour, minutes and seconds, then the original extension.
                string saveName = noFileEx + DateTime.Now.ToString(@"yyyyMMddhhmmss") + fileEx;

                // The check is a case-sensitive substring search in ".xls,.xlsx". Both ".xls" and
                // ".xlsx" pass, but ".XLS" does not.
                if (fileEx != null && !FileType.Contains(fileEx))//先判断文件类型是否属于当初设置的可以上传的文件类型
                {
                    ViewBag.error = "文件类型不对，只能导入xls和xlsx格式的文件";
                }
                // Both checks always run, so when both fail the size message overwrites the type
                // message.
                if (filesize >= MaxSize)//判断文件的大小是有超过限定的大小
                {
                    ViewBag.error = "上传文件超过4M，不能上传";
                }
                // ViewBag.error is set only by the two checks above. A failed check shows the
                // upload view again with the message and does not save the file.
                if (ViewBag.error != null)
                {
                    return View("GetExcelContent");
                }

                // The file is saved under the site's Upload/Excel folder before it is parsed.
                // ReadExcel then opens it from that path.
                string projectImgPath = Server.MapPath("~/Upload/Excel/");     //获取upload文件夹所在的绝对路径
                string serverFileName = Path.Combine(projectImgPath, saveName);  //上传文件合并路径和文件名
                file.SaveAs(serverFileName);

                // Columns are read by fixed position: 18 holds the withdrawal id, 19 the result
                // code, and 20 text passed to the failure notification.
                var dtTable = ExcelHelper.ReadExcel(serverFileName, 1, 1);
                if (dtTable!=null)
                {
                    Logger.Debug("导入开始");
                    if (dtTable.Rows.Count>0)
                    {
                        for (int i = 0; i < dtTable.Rows.Count; i++)
                        {
                            // Convert.ToInt32 throws on a non-numeric cell, which ends the whole
                            // import partway through. The value is used as a withdrawal record id;
                            // the user is found through that withdrawal's UserId.
                            int userId = Convert.ToInt32(dtTable.Rows[i][18]);//用户Id
                            Logger.Debug("用户Id=" + userId);
                            //查询用户提现信息
                            var userWithdraw = _IAccountUserSiteService.GetUserWithdrawItemById(userId).AppendData as UserWithdraw;
                            // Rows whose id matches no withdrawal are skipped without any message.
                            if (userWithdraw!=null)
                            {
                                //查询用户信息
                                var users = _IAccountUserSiteService.GetUserItemById(userWithdraw.UserId).AppendData as Users;
                                // Only the exact string "0000" counts as success. Any other value,
                                // including an empty cell, goes to the refund branch.
                                string code = dtTable.Rows[i][19].ToString();//说明(表明是否出款)
                                Logger.Debug("代码=" + code);
                                if (code=="0000")//表明状态已经变为3了
                                {
                                    //已受理,只修改提现表的状态,打款时修改冻结金额 
                                    if (userWithdraw.CheckStatus!=(int)WithdrawCheckStatusEnum.Passed && userWithdraw.CheckStatus != (int)WithdrawCheckStatusEnum.Refused)
                                    {
                                        Logger.Debug("进入修改操作");
                                        // User.Identity.Name is expected in the form
                                        // "adminId|adminName". A name without '|' throws
                                        // IndexOutOfRangeException.
                                        string name = User.Identity.Name.Split('|')[1];
                                        int adminId = int.Parse(User.Identity.Name.Split('|')[0]);
                                        var model = _ZCSiteService.GetUserRoleName(adminId).AppendData as UserAdminRole;
                                        // The withdrawal is saved as Passed before the balance
                                        // changes. Available money is not touched, because the
                                        // funds leave the platform.
                                        userWithdraw.CheckStatus = (int)WithdrawCheckStatusEnum.Passed;
                                        userWithdraw.DealAdmin = adminId;
                                        userWithdraw.AdminName = name;
                                        _IAccountUserSiteService.UpdateUserWithdraw(userWithdraw);

                                        #region 修改冻结金额
                                        //修改冻结金额
                                        if (users!=null)
                                        {
                                            Logger.Debug("进入打款操作");
                                            // Example: FrozenMoney 500 and withdrawal Money 200
                                            // give FrozenMoney 300.
                                            users.FrozenMoney = users.FrozenMoney-userWithdraw.Money;   //会员资金表
                                            _IAccountUserSiteService.UserAct(users);
                                        }
                                        #endregion
                                    }
                                }
                                else if (userWithdraw.CheckStatus != (int)WithdrawCheckStatusEnum.Passed && userWithdraw.CheckStatus != (int)WithdrawCheckStatusEnum.Refused)
                                {
                                    //提现请求失败 返转给用户 并更改体现状态
                                    //资金更改
                                    string name = User.Identity.Name.Split('|')[1];
                                    // Unlike the success branch, this branch does not check users
                                    // for null, and it also needs model to be non-null for
                                    // RoleName.
                                    int adminId = int.Parse(User.Identity.Name.Split('|')[0]);
                                    var model = _ZCSiteService.GetUserRoleName(adminId).AppendData as UserAdminRole;

                                    //新建资金流水对象
                                    ChangeAssetsLog add = new ChangeAssetsLog
                                    {
                                        Initialvalues = users.AvailableMoney,
                                        UserId = users.Id,
                                        Category = ChangeAssetsLogCategoryEnum.XianJinTiXian_Fail,
                                        AfterChangeValue = users.AvailableMoney + userWithdraw.Money,
                                        CategoryNum = (int)ChangeAssetsLogCategoryEnum.XianJinTiXian_Fail,
                                        ChageValue = userWithdraw.Money,
                                        Description = "提现失败返款",
                                        OperationRole = model.RoleName,
                                        OperationUserId = adminId,
                                        OperationUserName = name,
                                        Status = 0,
                                        UserName = users.Name,
                                        IsDeleted = true
                                    };
                                    //新增资金流水记录
                                    _IChangeAssetsLogSiteService.InsertChangeAssetsLog(add);
                                    //更改提现申请记录状态
                                    userWithdraw.CheckStatus = (int)WithdrawCheckStatusEnum.Refused;

                                    //更改资金金额
                                    users.AvailableMoney += userWithdraw.Money; //会员资金表
                                    // The log entry is built before the balances change, so
                                    // Initialvalues holds the pre-refund amount. Example:
                                    // available 1000, frozen 200, withdrawal 200 gives a log of
                                    // 1000 → 1200, then available 1200 and frozen 0.
                                    users.FrozenMoney -= userWithdraw.Money; //会员资金表
                                    // The user's balances are saved before the withdrawal's
                                    // Refused status.
                                    _IAccountUserSiteService.UserAct(users);
                                    _IAccountUserSiteService.UpdateUserWithdraw(userWithdraw);

                                    //提现失败，进行短信，站内信，邮件提醒操作
                                    var mecList = _IMessageSiteService.GetMessageCoreByTypeIdAndModeIds((int)MessageTypeEnum.TiXianNotic, new List<int?>() { (int)MessageModeEnum.Web, (int)MessageModeEnum.Email, (int)MessageModeEnum.Mobile }).AppendData as List<MessageCore>;
                                    // Message templates of type TiXianNotic are fetched for web,
                                    // email and mobile. The helper receives them with the user,
                                    // the withdrawal and the text from column 20.
                                    CommonGetMessageCoreList(mecList, users, userWithdraw, dtTable.Rows[i][20].ToString());
                                }
                            }
                        }
                    }
                }
            }

            // Every path except a failed file check ends here, whether or not any row was applied.
            return Redirect("/Home/PlayWithdrawSuccess");
        }

        /// <summary>
        /// 用户屏，点击查看用户名后调用此方法，查看用户信息
        /// </summary>
        /// <param name="id">查看用户的id</param>
        /// <returns></returns>
        public ActionResult LookUserDetails(int id)
        {
            ViewBag.Title = "用户所有信息";
            ViewBag.Tab = "LookUserDetails";

            //查询用户信息
            var users = _IAccountUserSiteService.GetUserItemById(id).AppendData as Users;

            //查询用户充值列表
            var userPayList = _IAccountUserSiteService.GetUserPayList(1,10,id).AppendData as PagedList<UserPay>;

            //会员用户提现列表
            var userWithdrawList = _IAccountUserSiteService.GetUserWithdrawsListByUserId(1, 10, id).AppendData as PagedList<UserWithdraw>;

            //预约订单列表
            var userBookProject = _IBookProjectSiteService.GetUserBookProjectById(id,1,10).AppendData as PagedList<BookProject>;
            // Each booking on the first page of ten becomes a SubscriptionMode row. Each row needs
            // extra lookups for the user, the project and the red-packet total.
            List<SubscriptionMode> data = new List<SubscriptionMode>();
            if (userBookProject!=null)
            {
                //查询用户预约信息
                foreach (var project in userBookProject)
                {
                    SubscriptionMode sub=new SubscriptionMode();
                    // The .Value calls throw if BookNum, AddTime, UserId, ProjectId or BookMoney
                    // is null.
                    sub.Num = project.BookNum.Value;
                    sub.SubscriptionTime=project.AddTime.Value;
                    //查询用户信息
                    var user=_IAccountUserSiteService.GetUserItemById(project.UserId.Value).AppendData as Users;
                    //查询项目信息
                    var proj = _ZCSiteService.GetProjectItemById(project.ProjectId.Value).AppendData as ZCProjects;

                    // user and proj are used without null checks, so a missing user or project
                    // throws here.
                    sub.User = user.Name;
                    sub.ProductName = proj.ProjectName;
                    sub.Money = project.BookMoney.Value;
                    // Sums red packets tied to this booking id whose Type is BookProject.
                    sub.RedPacketMoney = _IAccountUserSiteService.GetUserRedPacketTotal(n => n.BookProjectId == project.Id && n.Type == (int)RedPacketType.BookProject);//查询使用红包的金额

                    data.Add(sub);
                }
            }

            // The list is wrapped as page 1 with page size 5, while the source page holds up to
            // 10. TotalItemCount is then replaced with the booking query's total, or 0 when that
            // query returned nothing, so the pager counts all of the user's bookings.
            var bookProject = new PagedList<SubscriptionMode>(data, 1, 5);
            bookProject.TotalItemCount = userBookProject != null ? userBookProject.TotalItemCount : 0;


            //封装
            UserAllInfo user1 = new UserAllInfo()
            {
                Users = users,
                UserPayList = userPayList,
                UserWithdrawList = userWithdrawList,
                BookProjectList = bookProject
            };

            // Loads up to 100000 projects with an empty filter for the view's project list.
            ViewBag.ProjectList =  _ZCSiteService.GetProjectList(1, 100000, "").AppendData as List<ZCProjects>;
            //页面title
            ViewBag.userName = user1.Users.Name;

            // An Ajax request gets only the payment-list partial; other requests get the full page
            // with the whole UserAllInfo model.
            return  Request.IsAjaxRequest() ? PartialView("_LookUserDetails", user1.UserPayList) : (ActionResult)View(user1);
        }

    }
}
