/*
 * Serves an MVC controller for a points mall: listing goods, showing a good, trading points for
 * goods and a paid lottery draw. Goods data and user records come from injected services. The
 * exchange and draw actions read the user and goods first, then make their writes inside a static
 * lock shared by every controller instance. Each action answers with a short status string that
 * the page must recognise. The draw action picks prizes through ChouJiang, which uses the shared
 * static Random.
 */
using WellaRen.Common.Application.Award;
using WellaRen.Common.Application.Award.Dto;
using WellaRen.Common.Application.GoodType;
using WellaRen.Common.Application.Goods;
using WellaRen.Common.Application.Goods.Dto;
using WellaRen.Common.Application.Orders;
using WellaRen.Common.Application.Orders.Dto;
using WellaRen.Common.Application.UserLuckyRecord;
using WellaRen.Common.Application.UserLuckyRecord.Dto;
using WellaRen.Common.Application.UserPay;
using WellaRen.Common.Application.UserPointLog;
using WellaRen.Common.Application.UserPointLog.Dto;
using WellaRen.Common.Application.UserPointRule;
using WellaRen.Common.Application.Users;
using WellaRen.Common.Application.Users.Dto;
using WellaRen.Common.Background.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;

namespace WellaRen.Common.Background.Controllers
{
    [CustomWEBException]
    public class MallController : BaseController
    {

        //积分数据字段层
        private IGoodsService _goods;
        /// <summary>
        /// Each service field is set once in the constructor and never reassigned.
        /// </summary>
        private IOrdersService _orders;
        private IUsersService _users;
        private IUserPointLogService _userPointLog;
        private IGoodTypeService _goodType;
        private IUserLuckyRecordService _userLuckyRecord;
        private IAwardService _award;
        private IUserPointRuleService _userPointRule;
        private IUserPayService _userPay;

        public MallController(IGoodTypeService goodType, IUserPointLogService userPointLog, IUsersService users, IGoodsService goods, IOrdersService orders, IAwardService award, IUserLuckyRecordService userLuckyRecord, IUserPointRuleService userPointRule, IUserPayService userPay)
        {
            _goodType = goodType;
            _userPointLog = userPointLog;
            _users = users;
            _goods = goods;
            _orders = orders;
            _award = award;
            _userLuckyRecord = userLuckyRecord;
            _userPointRule = userPointRule;
            _userPay = userPay;
        }

        /// <summary>
        /// 积分商城首页
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {
            int count;
            // Always loads the first page of 12 goods; the total count goes to ViewBag so the view
            // can build paging, and IndexPageList serves the later pages.
            var list = _goods.GetAllGoodsList(1, 12, out count).ToList();
            ViewBag.Count = count;
            // Adds the 10 lucky-draw records returned by the record service for the home page
            // ticker.
            ViewData["LuckyUser"] = _userLuckyRecord.GetUserLuckyRecord(10);
            return View(list);
        }

        /// <summary>
        /// 商品分页列表
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult IndexPageList(int page = 1, int size = 12)
        {
            int count;
            // Same query as Index but with caller-chosen page and size, rendered into the
            // IndexPageList view for the page to swap in.
            var list = _goods.GetAllGoodsList(page, size, out count).ToList();
            ViewBag.Count = count;
            return View("IndexPageList", list);
        }

        /// <summary>
        /// 商品详情
        /// </summary>
        /// <returns></returns>
        public ActionResult PointDetail(int id)
        {
            var getGoods = _goods.GetAllGoodsById(id);
            return View(getGoods);
        }

        #region 积分兑换商品,直接抽奖



        //声明两个变量，保证线程安全
        private static readonly object Lock = new object();
        /// <summary>
        /// The lock is static, so exchanges and draws queue behind each other across all requests
        /// in this process. ChouJiang is only called inside that lock, so the shared Rnd is used by
        /// one thread at a time.
        /// </summary>
        private static Random Rnd = new Random();

        /// <summary>
        /// 物品兑换
        /// </summary>
        /// <returns></returns>
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult PointToPay()
        {
            //验证
            if (!User.Identity.IsAuthenticated)
            {
                return Json("nologin");
            }
            string num = Request["num"];
            string MaxNum = Request["MaxNum"];
            string pointId = Request["pointId"];
            int integerNum;
            int integerMaxNum;
            int integerPointId;
            // All three form values must parse as integers or the request ends with "error" before
            // any data is read.
            if (!int.TryParse(num, out integerNum) || !int.TryParse(MaxNum, out integerMaxNum) || !int.TryParse(pointId, out integerPointId))
            {
                return Json("error");
            }
            if (integerNum <= 0)
            {
                return Json("error");
            }
            var getGoods = _goods.GetAllGoodsById(integerPointId);
            if (getGoods == null)
            {
                return Json("error");
            }
            if (getGoods.GoodRestCount < integerNum)
            {
                return Json("nocount");
            }
            // The user id is the part of the identity name before the first '|'; a non-numeric
            // first part makes int.Parse throw.
            int uid = int.Parse(User.Identity.Name.Split('|')[0]);
            var getUser = _users.GetUserById(uid);
            // Cost is quantity times unit price, e.g. num 2 at GoodPoint 150 needs at least 300
            // points. This check and the stock check use values read before the lock, and those
            // same values feed the writes below.
            if (getUser.UserPoint < integerNum * getGoods.GoodPoint)
            {
                return Json("nopoint");
            }
            lock (Lock)
            {
                //订单主表
                InputOrders orderModel = new InputOrders();
                orderModel.AddTime = DateTime.Now;
                var ticks = DateTime.Now.Ticks;
                // Seeds a fresh Random from the tick count, OR-ing its low and high 32 bits.
                // Next() then gives a non-negative int as the order number.
                var rand2 = new Random((int)((uint)ticks) | ((int)(ticks >> 32)));
                orderModel.OrderNo = rand2.Next();//订单号
                orderModel.OrderTime = DateTime.Now;//订单时间
                orderModel.OrdersGoodsNum = integerNum;
                orderModel.PayPoint = integerNum * getGoods.GoodPoint;
                orderModel.UserId = uid;
                orderModel.ReceiveName = getUser.RealName;
                // The address and zip checks return before the order insert, so a user missing
                // either one changes nothing.
                if (getUser.GainAdress == null)
                {
                    return Json("noaddress");
                }
                orderModel.ReceiveAddress = getUser.GainAdress;
                orderModel.ReceiveTel = getUser.Mobile;
                if (getUser.GainCode == null)
                {
                    return Json("noemail");
                }
                orderModel.ReceiveZipCode = getUser.GainCode;
                orderModel.CancelTime = new DateTime(1970, 1, 1);//取消时间
                orderModel.SendTime = new DateTime(1970, 1, 1);//派送时间
                orderModel.ReceiveTime = new DateTime(1970, 1, 1);//收货时间
                orderModel.GoodsName = getGoods.GoodName;
                // The order insert, the point update and the stock update are separate calls. If a
                // later one fails, "error" is returned after the earlier ones have already been
                // written.
                bool status1 = _orders.InsertOrders(orderModel);
                if (!status1)
                {
                    return Json("error");
                }
                InputUsers getUserModel = new InputUsers();
                // Continuing the example, a user with 1000 points drops to 700 and only the
                // UserPoint column is written.
                getUserModel.UserPoint = getUser.UserPoint - integerNum * getGoods.GoodPoint;
                getUserModel.Id = getUser.Id;
                bool status2 = _users.UpdateUser(getUserModel, new List<string> { "UserPoint" });
                if (!status2)
                {
                    return Json("error");
                }
                InputGoods getGoodsModel = new InputGoods();
                // Stock of 10 minus 2 leaves 8; only GoodRestCount is updated.
                getGoodsModel.GoodRestCount = getGoods.GoodRestCount - integerNum;
                getGoodsModel.Id = getGoods.Id;
                bool status3 = _goods.UpdateGoods(getGoodsModel, new List<string> { "GoodRestCount" });
                if (!status3)
                {
                    return Json("error");
                }
            }
            // The point log is written after the lock is released, with RuleType 1 and the same
            // before and after values used for the user update.
            InputUserPointLog model = new InputUserPointLog();
            model.AddDate = DateTime.Now;
            model.BeforePoint = getUser.UserPoint;
            model.ChangePoint = integerNum * getGoods.GoodPoint;
            model.EndPoint = getUser.UserPoint - model.ChangePoint;
            model.UId = uid;
            model.RuleType = 1;
            model.AddDate = DateTime.Now;
            model.IsDeleted = false;
            model.Ext = "兑换物品消耗积分";
            model.Id = Guid.NewGuid();
            bool status4 = _userPointLog.AddUserPointLog(model);
            if (!status4)
            {
                return Json("error");
            }
            return Json("ok");
        }

        /// <summary>
        /// 砸金蛋抽奖
        /// </summary>
        /// <returns></returns>
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult LotteryDraw()
        {
            if (!User.Identity.IsAuthenticated)
            {
                return Content("nologin");
            }
            string uname = User.Identity.Name;
            int uid = int.Parse(uname.Split('|')[0]);
            string result = string.Empty;
            //获取奖项
            var lst = new List<OutputAward>();
            var award = _award.GetAward((int)AwardEnum.LotteryDraw);
            // Id is the position in lst, not the award's key (that goes in AId), because
            // ChouJiang's result is used as an index back into lst. Angle steps by 45 degrees, so
            // eight awards cover 0 to 315.
            for (int i = 0; i < award.Count; i++)
            {
                lst.Add(new OutputAward { Id = i,AId=award[i].Id,AwardName=award[i].AwardName,Probability=award[i].Probability,AwardTypeId=award[i].AwardTypeId, Angle = i * 45 });
            }
            lock (Lock)
            {
                //验证用户积分
                var getUser = _users.GetUserById(uid);
                // The 100-point threshold is fixed here, while the amount actually charged comes
                // from the point rule further down.
                if (getUser.UserPoint < 100)
                {
                    return Content("nopoint");
                }
                //验证今天抽奖次数
                var getDrawCount = _userPointLog.GetLotteryDrawByRuleType(uid, (int)PointEnum.LotteryDraw);
                // The draw is refused once the log service returns three or more lottery entries
                // for this user.
                if (getDrawCount.Count >= 3)
                {
                    return Content("beyondcount");
                }
                // ChouJiang runs twice and each pass overwrites result, so only the second pick is
                // returned and recorded. result has the form "angle|name|typeId".
                Enumerable.Range(1, 2).ToList().ForEach(x =>
                {
                    int id = ChouJiang(lst).Id;
                    result = lst[id].Angle + "|" + lst[id].AwardName+"|"+lst[id].AwardTypeId;

                });
                //如果抽中奖品,则写到中奖列表
                if (result.Split('|')[1] != "谢谢参与")
                {
                    InputUserLuckyRecord luckyRecord = new InputUserLuckyRecord();
                    luckyRecord.UserId = uid;
                    luckyRecord.UserName = getUser.Name;
                    luckyRecord.AwardName = result.Split('|')[1];
                    luckyRecord.WinningTime = DateTime.Now;
                    luckyRecord.UserAddress = getUser.GainAdress;
                    luckyRecord.UserPhone = getUser.Mobile;
                    _userLuckyRecord.InsertUserLuckyRecord(luckyRecord);
                }
                //减掉用户积分
                var drawPoints = _userPointRule.GetPointByRule((int)PointEnum.LotteryDraw);
                InputUsers userModel = new InputUsers();
                userModel.UserPoint = getUser.UserPoint - drawPoints;
                userModel.Id = getUser.Id;
                bool status1 = _users.UpdateUser(userModel, new List<string> { "UserPoint" });
                InputUserPointLog model = new InputUserPointLog();
                model.AddDate = DateTime.Now;
                model.BeforePoint = getUser.UserPoint;
                model.ChangePoint = drawPoints;
                model.EndPoint = getUser.UserPoint - model.ChangePoint;
                model.UId = uid;
                model.RuleType = (int)PointEnum.LotteryDraw;
                model.AddDate = DateTime.Now;
                model.IsDeleted = false;
                model.Ext = "抽奖消耗积分";
                model.Id = Guid.NewGuid();
                bool status = _userPointLog.AddUserPointLog(model);
                if (!status)
                {
                    return Content("error");
                }
                //如果抽中积分,就加积分
                if (int.Parse(result.Split('|')[2]) == (int)AwardTypeEnum.ChouJiangName)
                {
                    string points = result.Split('|')[1];
                    int integerNum = 0;
                    string str = null;
                    foreach (char ch in points)
                    {
                        if (ch >= 48 && ch <= 57)
                        {
                            str += ch;
                        }
                    }
                    integerNum = int.Parse(str);
                    // The prize is added to the post-charge balance, e.g. 400 plus 50 gives 450.
                    // That is written as a second UserPoint update with its own log entry under
                    // LotteryDrawadd.
                    userModel.UserPoint = model.EndPoint + integerNum;
                    userModel.Id = getUser.Id;
                    bool statusadd = _users.UpdateUser(userModel, new List<string> { "UserPoint" });
                    InputUserPointLog addModel = new InputUserPointLog();
                    addModel.AddDate = DateTime.Now;
                    addModel.BeforePoint = getUser.UserPoint;
                    addModel.ChangePoint = integerNum;
                    addModel.EndPoint = model.EndPoint + addModel.ChangePoint;
                    addModel.UId = uid;
                    addModel.RuleType = (int)PointEnum.LotteryDrawadd;
                    addModel.AddDate = DateTime.Now;
                    addModel.IsDeleted = false;
                    addModel.Ext = "抽奖获得积分";
                    addModel.Id = Guid.NewGuid();
                    bool statuspointlog = _userPointLog.AddUserPointLog(addModel);
                }
            }
            return Content(result);
        }

        /// <summary>
        /// 抽奖
        /// </summary>
        /// <param name="award">奖品概率集合</param>
        /// <returns></returns>
        private OutputAward ChouJiang(List<OutputAward> award)
        {
            // The query is lazy. Each step picks an award uniformly, then draws 0 to 999 and
            // accepts the award if the draw is below its Probability. Chances are therefore
            // per-mille weights: awards at 500 and 100 come out about 5 to 1. If no award ever
            // passes within 1,000,000 steps, including when every Probability is 0 or less, First
            // throws. An empty list throws on the first indexing.
            var getAward = (from m in
                                (from x in Enumerable.Range(0, 1000000)
                                 select new { index = x, item = award[Rnd.Next(award.Count())] })
                            let luckyProbability = Rnd.Next(0, 1000)
                            where luckyProbability < m.item.Probability
                            select m.item).First();
            return getAward;
        }
        #endregion
    }
}
