/*
 * Drives the member site end to end over HTTP: each test writes its own rows through the shared
 * MemberSiteFixture, then acts as a visitor or a signed-in member through a Browser and checks
 * both the returned page and the database rows the site changed. The admin site moves products
 * through their review stages, so the member lists can be checked after each move. Payment tests
 * take the order form from the site, sign return queries with the fixture's gateway key, and
 * compare the site's answer before and after the fixture confirms the notify id. Tag() makes names
 * unique so that rows from other tests in the same database do not match.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static Tests.MemberSite.MemberSiteFixture;

namespace Tests.MemberSite
{
    /// <summary>
    /// 前台的访客与会员业务（首页、项目列表、地区、资讯、合作伙伴、活动、订单支付、积分商城、砸金蛋），
    /// 经由 scripts/member-site.sh 启动的站点（HTTP），数据是各测试自己写入的行。
    /// </summary>
    [Collection("MemberSite")]
    public class FrontSiteJobsTests
    {
        /// <summary>
        /// One fixture instance is shared by every test in the "MemberSite" collection; its
        /// database and scratch folder persist between tests.
        /// </summary>
        private readonly MemberSiteFixture site;

        public FrontSiteJobsTests(MemberSiteFixture site)
        {
            this.site = site;
            // A failed start script fails every test here at once, with the scratch folder named
            // so its logs can be found.
            Assert.True(site.Started, "scripts/member-site.sh start failed; see " + site.Scratch);
        }

        [Fact]
        public void HomePage_ShowsBannersLinksThePromotedPartnerAndTheStageCounts()
        {
            // Every row name carries the tag, so the assertions cannot match rows left by earlier
            // tests.
            string tag = Tag();
            site.Insert("INSERT INTO Links (Name, Url, Type, IsFirst, IsDeleted, AddDate) VALUES (@p0, 'http://a.example/', 1, 0, 0, @p1)", "友链" + tag, Now());
            site.Insert("INSERT INTO Links (Name, Url, Type, IsFirst, IsDeleted, AddDate) VALUES (@p0, 'http://b.example/', 2, 0, 0, @p1)", "伙伴" + tag, Now());
            // With IsFirst = 1 this partner row is drawn as the promotion link, with its Img
            // inside the anchor; the other two rows come out as plain names.
            site.Insert("INSERT INTO Links (Name, Img, Url, Type, IsFirst, IsDeleted, AddDate) VALUES (@p0, @p1, '/Information/Contents/1.html', 2, 1, 0, @p2)", "推广" + tag, "/upload/" + tag + ".png", Now());
            // One project each in status 2, 3 and 5, so that none of the three counts is zero.
            Project("计数" + tag, 2);
            Project("计数" + tag, 3);
            Project("计数" + tag, 5);
            string page = new Browser().Get("/");
            Assert.Contains("伙伴" + tag, page);
            Assert.Contains("友链" + tag, page);
            Assert.Contains("<img src=\"/upload/banner-spring.jpg\"", page);
            Assert.Contains("<a class=\"promotion\" href=\"/Information/Contents/1.html\"><img src=\"/upload/" + tag + ".png\" />", page);
            // The expected counts are read from the database at check time, not fixed, because
            // other tests add projects with these statuses too.
            Assert.Contains("<b class=\"success-count\">" + site.Number("SELECT COUNT(*) FROM ZCProjects WHERE ProjectStatus = 5") + "</b>", page);
            Assert.Contains("<b class=\"dividend-count\">" + site.Number("SELECT COUNT(*) FROM ZCProjects WHERE ProjectStatus = 2") + "</b>", page);
            Assert.Contains("<b class=\"preheat-count\">" + site.Number("SELECT COUNT(*) FROM ZCProjects WHERE ProjectStatus = 3") + "</b>", page);
        }

        [Fact]
        public void ProjectLists_ShowAProductMovedThroughTheAdminStagesOnTheMatchingListOnly()
        {
            var admin = site.Admin;
            var cookies = admin.SignIn();
            string tag = Tag(), raised = "成功" + tag, failed = "失败" + tag;
            // Both products are created through the admin site, so they start from the status its
            // add action gives.
            var ids = new Dictionary<string, int> { { raised, admin.ProductAdd(cookies, raised) }, { failed, admin.ProductAdd(cookies, failed) } };
            // The lists show the newest online first (4 or 8 of them); nothing in either site sets the online time.
            site.Scalar("UPDATE ZCProjects SET ProjectOnlineTime = @p0 WHERE Id IN (@p1, @p2)", Now(1), ids[raised], ids[failed]);
            // The raised product gets a shop plan and a Bonus row; the success list with
            // successType=2 reads its first dividend from that Bonus row.
            site.Insert("INSERT INTO OpenShopPlan (ProjectId, OpenShopCount) VALUES (@p0, 1)", ids[raised]);
            site.Insert("INSERT INTO Bonus (ProjectId, BonusStartTime, BonusEndTime, Periods, BonusYear, ThisReturnRate) VALUES (@p0, '2026-03-01 00:00:00.0000000', '2026-05-31 00:00:00.0000000', '1', '2026', 0.05)", ids[raised]);
            string[] lists = { "/Default/FinancingProject", "/Default/PreHeatProject", "/Default/SuccessProject" };
            var browser = new Browser();
            // The product, the admin list and its button that moves it on, the member list it then shows on (-1: none)
            foreach (var move in new[] { Tuple.Create(raised, "FirstTrialList", "初审通过", 1), Tuple.Create(raised, "PreheatProductList", "开始融资", 0), Tuple.Create(raised, "FinancingProductList", "融资成功", 2),
                Tuple.Create(failed, "FirstTrialList", "初审通过", 1), Tuple.Create(failed, "ReCheckList", "开始融资", 0), Tuple.Create(failed, "FinancingProductList", "融资失败", -1) })
            {
                // The admin list is filtered by the product name, so only this product's row and
                // its buttons come back.
                string rows = admin.Send(cookies, "/Product/" + move.Item2, "pageIndex=1&pageSize=10&name=" + Uri.EscapeDataString(move.Item1));
                // The hidden type and status are taken from the button's own form, so the test
                // posts exactly what that button would post and does not repeat the status numbers
                // itself.
                var form = Regex.Match(rows, "action=\"/Product/UpdateStatus/" + ids[move.Item1] + "\"[^>]*>\\s*<input type=\"hidden\" name=\"type\" value=\"(\\d+)\" /><input type=\"hidden\" name=\"status\" value=\"(-?\\d+)\" />\\s*<button type=\"submit\">" + move.Item3 + "<");
                Assert.True(form.Success, move.Item3 + " on " + move.Item2);
                Assert.Contains("审核成功", admin.Send(cookies, "/Product/UpdateStatus/" + ids[move.Item1], "type=" + form.Groups[1].Value + "&status=" + form.Groups[2].Value));
                for (int i = 0; i < lists.Length; i++)
                {
                    // The product must show on exactly the list at index Item4 and on no other;
                    // with -1 no index matches, so a failed product must be absent from all three
                    // lists.
                    Assert.True(browser.Get(lists[i]).Contains(move.Item1) == (i == move.Item4), move.Item1 + " after " + move.Item3 + " on " + lists[i]);
                }
            }
            // successType=2 narrows the success list to the view that shows the dividend line.
            string success = browser.Get("/Default/SuccessProject?successType=2");
            Assert.Contains(raised, success);
            Assert.Contains("首次分红 2026-03-01", success);
        }

        [Fact]
        public void Area_ListsAndSearchesAddresses()
        {
            site.Insert("INSERT INTO Address (Name, IsDeleted, AddDate, Status, IsHot) VALUES ('绍兴', 0, @p0, 1, 1)", Now());
            var browser = new Browser();
            Assert.Contains("绍兴", browser.Get("/Default/Area"));
            // A single character of the name is enough to find it.
            Assert.Contains("绍兴", browser.Get("/Default/Search?key=" + Uri.EscapeDataString("绍")));
            // An unknown key returns exactly "{}" rather than an error page.
            Assert.Equal("{}", browser.Get("/Default/Search?key=nowhere"));
        }

        [Fact]
        public void News_ShowsArticleWithNeighboursAndCategoryList()
        {
            string tag = Tag();
            // An explicit category Id between 9000 and 9998 keeps this test's category apart from
            // the ones the other rows use.
            int category = 9000 + new Random().Next(999);
            site.Insert("INSERT INTO ContentCategory (Id, Title, Sort, Status, Terminal, IsDeleted, AddDate) VALUES (@p0, @p1, 0, 1, 0, 0, @p2)", category, "分类" + tag, Now());
            // The two articles are one day apart, so the first has a next article and no previous
            // one.
            Guid first = Article(category, "第一篇" + tag, new DateTime(2026, 1, 1));
            Article(category, "第二篇" + tag, new DateTime(2026, 1, 2));
            var browser = new Browser();

            string article = browser.Get("/Information/Show/" + first + ".html");
            Assert.Contains("第一篇" + tag, article);
            Assert.Contains("下一篇：第二篇" + tag, article);
            Assert.DoesNotContain("上一篇", article);
            // TotalNum starts at 0 in Article, so the single view above must raise it to exactly
            // 1.
            Assert.Equal(1L, site.Number("SELECT TotalNum FROM Content WHERE Id = @p0", first.ToString()));

            string list = browser.Get("/Information/Show/" + category);
            Assert.Contains("第一篇" + tag, list);
            Assert.Contains("第二篇" + tag, list);
            // Page 2 with size 1 still reports the full count of the category, 2.
            Assert.Contains("共 2 篇", browser.Get("/Information/ContentsList?cId=" + category + "&page=2&size=1"));
            Assert.Contains("新手指南", browser.Get("/Information/NewbieGuide"));
            Assert.Contains("建设中", browser.Get("/Default/IsInBuilding"));
        }

        [Fact]
        public void Partners_ListAndDetail()
        {
            string tag = Tag();
            long id = site.Insert("INSERT INTO Links (Name, Url, Type, IsFirst, IsDeleted, AddDate, HBContent) VALUES (@p0, 'http://c.example/', 2, 0, 0, @p1, @p2)", "伙伴" + tag, Now(), "<p>介绍" + tag + "</p>");
            var browser = new Browser();
            Assert.Contains("/Information/Contents/" + id + "\">伙伴" + tag, browser.Get("/Information/PartnersList"));
            // HBContent is written out as HTML, not escaped.
            Assert.Contains("<p>介绍" + tag + "</p>", browser.Get("/Information/Contents/" + id));
        }

        [Fact]
        public void Activities_MemberSignsUpOnce()
        {
            string tag = Tag();
            // The first activity is still running, the second ended in the past; they go to the
            // current and the ended list respectively.
            long running = site.Insert("INSERT INTO Activity (ActivityName, ActivityStartTime, ActivityEndTime) VALUES (@p0, @p1, @p2)", "品鉴会" + tag, Now(-1), Now(5));
            long ended = site.Insert("INSERT INTO Activity (ActivityName, ActivityStartTime, ActivityEndTime) VALUES (@p0, @p1, @p2)", "年会" + tag, Now(-10), Now(-9));
            var browser = new Browser();
            Assert.Contains("品鉴会" + tag, browser.Get("/Default/Activity"));
            Assert.Contains("年会" + tag, browser.Get("/Default/EndActivity"));
            Assert.Contains("name=\"activityId\" value=\"" + running + "\"", browser.Get("/Default/ActivityDetail/" + running));
            // IsLogin answers "nologin" for a visitor, "isend" for an ended activity and an empty
            // string when a signed-in member may sign up.
            Assert.Equal("nologin", browser.Get("/Default/IsLogin?activityId=" + running));

            string name = site.Member(0);
            browser.SignIn(name);
            Assert.Equal("isend", browser.Get("/Default/IsLogin?activityId=" + ended));
            Assert.Equal("", browser.Get("/Default/IsLogin?activityId=" + running));
            var form = new NameValueCollection { { "activityId", running.ToString() }, { "name", "王小明" }, { "tel", "13800000000" } };
            Assert.Equal("ok", browser.Post("/Default/InsertRegUser", form));
            // The same member posting the same activity again is refused with "isExist", and only
            // one registration row remains.
            Assert.Equal("isExist", browser.Post("/Default/InsertRegUser", form));
            Assert.Equal(1L, site.Number("SELECT COUNT(*) FROM ActivityRegistration WHERE ActivityId = @p0 AND UserName = @p1", running, name));
        }

        [Fact]
        public void OrderPayment_IsPaidOnlyWhenTheAlipayStandInConfirms()
        {
            var browser = new Browser();
            // The member starts with 10 points; the points asserted after payment are counted from
            // there.
            string name = site.Member(10);
            browser.SignIn(name);
            // A product as the admin site adds it, with its add time
            var admin = site.Admin;
            int product = admin.ProductAdd(admin.SignIn(), "订单产品" + Tag());
            // The admin add action stamps AddTime with the current time; a five-minute margin
            // allows for clock and run time.
            Assert.True(Math.Abs((Convert.ToDateTime(site.Scalar("SELECT AddTime FROM ZCProjects WHERE Id = @p0", product)) - DateTime.Now).TotalMinutes) < 5);
            string orderNo = Order(name, product);
            // The order's Id, not its number, is what the payment pages take.
            Assert.Contains("name=\"orderId\"", browser.Get("/Payment/Buy?orderId=" + site.Scalar("SELECT Id FROM ProductOrders WHERE OrderNo = @p0", orderNo)));

            // The request form the site hands the browser.
            string form = browser.Post("/Payment/SubmitAlipay", new NameValueCollection { { "orderId", site.Scalar("SELECT Id FROM ProductOrders WHERE OrderNo = @p0", orderNo).ToString() } });
            // Field values are HTML-decoded so they compare with the plain order number and fee.
            var fields = Regex.Matches(form, "name='([^']*)' value='([^']*)'").Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            Assert.Contains("action='http://127.0.0.1:" + MemberSiteFixture.AlipayPort + "/gateway.do?", form);
            // 100 support money plus 10 delivery cost from Order gives 110.00.
            Assert.Equal("110.00", fields["total_fee"]);
            Assert.Equal(orderNo, fields["out_trade_no"]);

            // A fresh notify id that the gateway has not yet confirmed, so the first return must
            // fail its verification.
            string notifyId = Guid.NewGuid().ToString("N");
            string returnUrl = "/Payment/AlipayReturn.html?" + SignedReturn(notifyId, orderNo, "110.00");
            Assert.Contains("验证失败", browser.Get(returnUrl));
            // An unverified return leaves the order unpaid.
            Assert.Equal(0L, site.Number("SELECT IsPay FROM ProductOrders WHERE OrderNo = @p0", orderNo));

            site.ConfirmNotify(notifyId);
            Assert.Contains("支付成功", browser.Get(returnUrl));
            // Loading the return page a second time still shows success but credits nothing again;
            // the checks below would show a double credit.
            Assert.Contains("支付成功", browser.Get(returnUrl));
            Assert.Equal(1L, site.Number("SELECT IsPay FROM ProductOrders WHERE OrderNo = @p0", orderNo));
            // The return page reloaded credits nothing twice: 5 % of 110 as points, the reward's quota one less, the project's money 110 more
            Assert.Equal(15L, site.Number("SELECT UserPoint FROM Users WHERE Name = @p0", name));
            // The reward's quota of 10 drops to 9 after one paid order.
            Assert.Equal(9L, site.Number("SELECT r.PeopleRemain FROM SupportReward r JOIN ProductOrders o ON o.SupportRewardId = r.Id WHERE o.OrderNo = @p0", orderNo));
            // The project's money starts at 0, so after the payment it is exactly the 110 paid.
            Assert.Equal(110.0, Convert.ToDouble(site.Scalar("SELECT p.ProjectMoney FROM ZCProjects p JOIN ProductOrders o ON o.ProjectId = p.Id WHERE o.OrderNo = @p0", orderNo)));
            // The payment notices of the start script's templates (MessageCore type 10), by SMS and by mail
            Assert.Contains(name + "\t会员，您于", File.ReadAllText(Path.Combine(site.Scratch, "sms.txt")));
            // The mail log line begins with the member's address in angle brackets, then a tab and
            // the subject.
            Assert.Contains("<" + name + "@shop.example>\t支付成功", File.ReadAllText(Path.Combine(site.Scratch, "mail", "mail.log")));
        }

        [Fact]
        public void PaymentReturn_RefusesMissingWronglySignedOrUnderpaidReturns()
        {
            var browser = new Browser();
            string name = site.Member(0);
            browser.SignIn(name);
            string orderNo = Order(name, Project("订单项目" + Tag(), 2));
            // A return page with no query at all is refused before any signature check.
            Assert.Contains("无返回参数", browser.Get("/Payment/AlipayReturn.html"));

            string notifyId = Guid.NewGuid().ToString("N");
            site.ConfirmNotify(notifyId);
            string signed = SignedReturn(notifyId, orderNo, "110.00");
            // The signature covers total_fee: changing the fee in an otherwise signed and
            // confirmed query makes verification fail.
            Assert.Contains("验证失败", browser.Get("/Payment/AlipayReturn.html?" + signed.Replace("total_fee=110.00", "total_fee=0.01")));
            // Signed and confirmed, but for less than the reward costs
            Assert.Contains("支付失败", browser.Get("/Payment/AlipayReturn.html?" + SignedReturn(notifyId, orderNo, "0.01")));
            // Neither refused return marks the order paid.
            Assert.Equal(0L, site.Number("SELECT IsPay FROM ProductOrders WHERE OrderNo = @p0", orderNo));
        }

        [Fact]
        public void Mall_MemberRedeemsPointsForGoods()
        {
            string tag = Tag();
            // 5 of 10 in stock, 50 points each.
            long good = site.Insert("INSERT INTO Goods (GoodName, GoodCount, GoodRestCount, GoodPoint, GoodDes, AddTime) VALUES (@p0, 10, 5, 50, '<p>杯</p>', @p1)", "保温杯" + tag, Now());
            var browser = new Browser();
            Assert.Contains("保温杯" + tag, browser.Get("/Mall/Index"));
            Assert.Contains("name=\"pointId\" value=\"" + good + "\"", browser.Get("/Mall/PointDetail/" + good));

            // 120 points: enough for two goods at 50 each (100), leaving 20.
            string name = site.Member(120);
            browser.SignIn(name);
            // The order is sent to the address and postcode the member saved in the profile.
            Assert.Equal("\"ok\"", browser.Post("/Member/MemberInfo", new NameValueCollection { { "NickName", "杯友" }, { "RealName", "王五" }, { "gainAdress", "人民路" + tag }, { "gainCode", "310000" } }));
            Assert.Equal("\"ok\"", browser.Post("/Mall/PointToPay", Redeem(browser, good, 2)));
            // The order row takes its address and postcode from the profile just saved, joined
            // here as "address|postcode".
            Assert.Equal("人民路" + tag + "|310000", site.Scalar("SELECT o.ReceiveAddress || '|' || o.ReceiveZipCode FROM Orders o JOIN Users u ON u.Id = o.UserId WHERE u.Name = @p0", name));
            Assert.Equal(20L, site.Number("SELECT UserPoint FROM Users WHERE Name = @p0", name));
            // Stock falls from 5 to 3 and the order records 100 points paid.
            Assert.Equal(3L, site.Number("SELECT GoodRestCount FROM Goods WHERE Id = @p0", good));
            Assert.Equal(100L, site.Number("SELECT o.PayPoint FROM Orders o JOIN Users u ON u.Id = o.UserId WHERE u.Name = @p0 AND o.GoodsName = @p1", name, "保温杯" + tag));
        }

        [Fact]
        public void PointToPay_RefusesAnonymousShortOfPointsOrStock()
        {
            // Only 2 in stock at 50 points each, against a member with 60 points.
            long good = site.Insert("INSERT INTO Goods (GoodName, GoodCount, GoodRestCount, GoodPoint, AddTime) VALUES (@p0, 2, 2, 50, @p1)", "餐券" + Tag(), Now());
            var browser = new Browser();
            Assert.Equal("\"nologin\"", browser.Post("/Mall/PointToPay", Redeem(browser, good, 1)));
            string name = site.Member(60);
            browser.SignIn(name);
            // Asking for 3 fails both stock and points (150 > 60), yet the answer is "nocount", so
            // stock is checked first.
            Assert.Equal("\"nocount\"", browser.Post("/Mall/PointToPay", Redeem(browser, good, 3)));
            // 2 are in stock but cost 100 points against 60, so the answer is "nopoint".
            Assert.Equal("\"nopoint\"", browser.Post("/Mall/PointToPay", Redeem(browser, good, 2)));
            // Neither refusal takes points or stock.
            Assert.Equal(60L, site.Number("SELECT UserPoint FROM Users WHERE Name = @p0", name));
            Assert.Equal(2L, site.Number("SELECT GoodRestCount FROM Goods WHERE Id = @p0", good));
        }

        [Fact]
        public void Lottery_SpendsPointsAndAllowsThreeDrawsADay()
        {
            var browser = new Browser();
            string name = site.Member(1000);
            browser.SignIn(name);
            // A plain GET (a link or image on any page) draws nothing.
            Assert.Throws<WebException>(() => browser.Get("/Mall/LotteryDraw"));
            Assert.Equal(1000L, site.Number("SELECT UserPoint FROM Users WHERE Name = @p0", name));
            // The expected balance and win count are worked out from each draw's answer, because
            // the prizes vary.
            long points = 1000, wins = 0;
            for (int i = 0; i < 3; i++)
            {
                // A draw answers three fields separated by "|": the second is the prize name, the
                // third its type.
                string[] result = Draw(browser).Split('|');
                Assert.Equal(3, result.Length);
                // 20 points a draw (UserPointRule 9); a "10积分" prize (type 2) gives 10 back; a prize is recorded
                points += -20 + (result[2] == "2" ? 10 : 0);
                wins += result[1] == "谢谢参与" ? 0 : 1;
            }
            // A fourth draw on the same day is refused with "beyondcount".
            Assert.Equal("beyondcount", Draw(browser));
            Assert.Equal(points, site.Number("SELECT UserPoint FROM Users WHERE Name = @p0", name));
            Assert.Equal(wins, site.Number("SELECT COUNT(*) FROM LuckyRecord WHERE UserName = @p0", name));

            // A second Browser has its own cookies, so it signs in as a different member without
            // touching the first session.
            var poor = new Browser();
            poor.SignIn(site.Member(99));
            Assert.Equal("nopoint", Draw(poor));
        }

        private static string Draw(Browser browser)
        {
            // The anti-forgery token is read from the mall index page in the same session, because
            // the draw post is refused without it.
            return browser.Post("/Mall/LotteryDraw", new NameValueCollection { { "__RequestVerificationToken", browser.FormToken("/Mall/Index") } });
        }

        private static NameValueCollection Redeem(Browser browser, long good, int num)
        {
            // The token comes from the good's detail page in this browser's session; MaxNum is
            // sent as 5 and num is what the test asks for.
            return new NameValueCollection { { "num", num.ToString() }, { "MaxNum", "5" }, { "pointId", good.ToString() }, { "__RequestVerificationToken", browser.FormToken("/Mall/PointDetail/" + good) } };
        }

        /// <summary>
        /// A reward of the project of 100 + 10 delivery (quota 10) and an unpaid order of the member; returns its number.
        /// </summary>
        private string Order(string name, long project)
        {
            // SupportMoney 100 plus DistributionCost 10 makes the 110 the payment tests expect,
            // with quota 10 and 10 remaining.
            long reward = site.Insert("INSERT INTO SupportReward (ProjectId, SupportMoney, RewardTitle, PeopleTopLimit, PeopleRemain, DistributionCost, Subscription) VALUES (@p0, 100, '招牌菜', 10, 10, 10, 0)", project);
            string orderNo = "P" + Tag();
            // INSERT … SELECT takes the user Id by name, so an unknown name inserts no order; @p3
            // fills both OrderTime and AddTime.
            site.Insert("INSERT INTO ProductOrders (UserId, ProjectId, SupportRewardId, OrderNo, OrderTime, IsPay, IsDelete, AddTime) SELECT Id, @p0, @p1, @p2, @p3, 0, 0, @p3 FROM Users WHERE Name = @p4", project, reward, orderNo, Now(), name);
            return orderNo;
        }

        private long Project(string name, int status)
        {
            // ProjectMoney starts at 0 with a preset target of 10000, and the online time is the
            // current time.
            return site.Insert("INSERT INTO ZCProjects (ProjectName, ProjectStatus, ProjectBoosters, ProjectMoney, ProjectPreSetMoney, ProjectOnlineTime) VALUES (@p0, @p1, 1, 0, 10000, @p2)", name, status, Now());
        }

        private Guid Article(int category, string title, DateTime added)
        {
            Guid id = Guid.NewGuid();
            // AddDate is written as text with seven fraction digits, the same form as the Bonus
            // dates above.
            site.Insert("INSERT INTO Content (Id, ContentCategoryId, Title, ContentInfo, CheckStatus, Status, Sort, Terminal, TotalNum, IsDeleted, AddDate) VALUES (@p0, @p1, @p2, '<p>正文</p>', 1, 1, 0, 0, 0, 0, @p3)",
                id.ToString(), category, title, added.ToString("yyyy-MM-dd HH:mm:ss.fffffff"));
            return id;
        }

        /// <summary>
        /// The return query the gateway would send (<see cref="MemberSiteFixture.SignedByGateway"/>).
        /// </summary>
        private string SignedReturn(string notifyId, string orderNo, string fee)
        {
            var signed = site.SignedByGateway(notifyId, orderNo, "T" + orderNo, fee);
            // Keys and values are joined as they are, without URL encoding; the trade number
            // passed above is "T" followed by the order number.
            return string.Join("&", signed.AllKeys.Select(k => k + "=" + signed[k]));
        }
    }
}
