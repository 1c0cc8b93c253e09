using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.AdminSite
{
    /// <summary>
    /// 后台站点的登录、本人密码、首页统计页，项目审核（初审、复审、终审、退回）、满标审核、各阶段列表、
    /// 推送合作平台与合作方的项目接口、众筹之家的认购通知、行业、评分与评论（A1-A10、A16-A18），经 HTTP。
    /// 项目是会员（前台注册的那种行）提交的项目行。
    /// </summary>
    [Collection(AdminSiteCollection.Name)]
    public class AdminReviewTests
    {
        private readonly AdminSiteFixture site;

        public AdminReviewTests(AdminSiteFixture site)
        {
            this.site = site;
        }

        private int NewProject(string name, int checkStatus, int status, int? userId)
        {
            site.Execute("INSERT INTO ZCProjects (UserId, ProjectName, ProjectCheckStatus, ProjectStatus, ProjectType, Category, ProjectPreSetMoney, ProjectMoney, ProjectInvestor, ProjectSingleMoney, ProjectResidueAmount, ProjectRaiseDay, ProjectOnlineTime, AddTime) " +
                "VALUES (@p0, @p1, @p2, @p3, 0, 0, 10000, 0, 0, 100, 100, 30, @p4, @p4)", userId, name, checkStatus, status, DateTime.Now);
            return Convert.ToInt32(site.Scalar("SELECT Id FROM ZCProjects WHERE ProjectName = @p0", name));
        }

        private string State(int project)
        {
            return site.Scalar("SELECT ProjectCheckStatus || '/' || ProjectStatus FROM ZCProjects WHERE Id = @p0", project) as string;
        }

        private long Number(string sql, params object[] values)
        {
            return Convert.ToInt64(site.Scalar(sql, values));
        }

        private int Member()
        {
            return site.InsertMember("135" + AdminSiteFixture.Unique(8), 0m, 1, 0, DateTime.Now);
        }

        [Fact]
        public void SignIn_A1_RefusesWrongPasswordAndUnknownName_AndLockSignsOut()
        {
            var cookies = new CookieContainer();
            site.Send(cookies, "/Account/Install");
            Assert.Contains("\"ResultType\":27", site.Send(cookies, "/Account/Login", "Name=admin&Password=123456"));
            Assert.Contains("\"ResultType\":2,", site.Send(cookies, "/Account/Login", "Name=nobody" + AdminSiteFixture.Unique(4) + "&Password=000000"));
            Assert.True(Number("SELECT COUNT(*) FROM OperationLog WHERE Description = '登陆密码不正确'") > 0);
            Uri uri;
            foreach (string signOut in new[] { "/Account/Lock", "/Account/OutLogin" })
            {
                cookies = site.SignIn();
                site.Send(cookies, "/Home/Index", null, out uri);
                Assert.Equal("/Home/Index", uri.AbsolutePath);
                Assert.Contains("name=\"Password\"", site.Send(cookies, signOut));
                site.Send(cookies, "/Home/Index", null, out uri);
                Assert.Equal("/Account/Login", uri.AbsolutePath);
            }
        }

        [Fact]
        public void OwnPassword_A3_IsChecked_ThenChanged()
        {
            string name = "op" + AdminSiteFixture.Unique(6);
            site.Execute("INSERT INTO Admins (Name, RealName, Password, Email, Mobile, Status, IsDeleted, AddDate) VALUES (@p0, @p0, @p1, @p0, @p0, 1, 0, @p2)", name, Md5("111111"), DateTime.Now);
            var cookies = new CookieContainer();
            Assert.Contains("\"ResultType\":0", site.Send(cookies, "/Account/Login", "Name=" + name + "&Password=111111"));
            Assert.Contains("name=\"OldPassword\"", site.Send(cookies, "/Home/Pwd"));
            Assert.Equal("\"same\"", site.Send(cookies, "/Account/ChangePassword", "OldPassword=111111&NewPassword=111111"));
            Assert.Equal("\"error\"", site.Send(cookies, "/Account/ChangePassword", "OldPassword=999999&NewPassword=222222"));
            Assert.Equal("\"ok\"", site.Send(cookies, "/Account/ChangePassword", "OldPassword=111111&NewPassword=222222"));
            Assert.Contains("\"ResultType\":0", site.Send(new CookieContainer(), "/Account/Login", "Name=" + name + "&Password=222222"));
        }

        private static decimal Figure(string page, string id)
        {
            return decimal.Parse(Regex.Match(page, "id=\"" + id + "\">([^<]*)<").Groups[1].Value, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void Dashboard_A4_ShowsTheFiguresOfTheRowsAdded()
        {
            var cookies = site.SignIn();
            string[] ids = { "UserBalance", "UserPay", "thisUserPay", "BookProject", "thisUserCount", "UsersCheckCount", "userCount", "lastUserBalance" };
            string page = site.Send(cookies, "/Home/Index");
            decimal[] before = ids.Select(id => Figure(page, id)).ToArray();

            DateTime earlier = DateTime.Now.AddDays(-3);
            int member = site.InsertMember("138" + AdminSiteFixture.Unique(8), 100.25m, 1, 0, earlier);
            site.InsertMember("138" + AdminSiteFixture.Unique(8), 250.25m, 2, 0, earlier);
            site.InsertMember("138" + AdminSiteFixture.Unique(8), 0m, 1, null, DateTime.Now);
            const string pay = "INSERT INTO UserPay (UserId, Money, Fee, Way, Status, DealAdmin, IsEnbale, IsDeleted, AddDate, DealTime) VALUES (@p0, @p1, 0, 1, 1, 0, @p2, 0, @p3, @p3)";
            site.Execute(pay, member, 20m, 1, earlier);
            site.Execute(pay, member, 80m, 1, DateTime.Now);
            site.Execute(pay, member, 1000m, 0, DateTime.Now);
            const string book = "INSERT INTO BookProject (UserId, ProjectId, BookNum, BookMoney, AddTime, ProjectStatus, IsBook) VALUES (@p0, 1, 5, @p1, @p2, @p3, 1)";
            site.Execute(book, member, 500m, earlier, 2);
            site.Execute(book, member, 700m, earlier, 1);

            // All balances and recharges; today's enabled recharges; bookings of status 2; today's members; members of status 2 with a type;
            // the members before today; the balances before today's enabled recharges.
            page = site.Send(cookies, "/Home/Index");
            Assert.Equal(new[] { 350.50m, 1100m, 80m, 500m, 1m, 1m, 2m, 270.50m }, ids.Select((id, i) => Figure(page, id) - before[i]));
        }

        [Fact]
        public void SubmittedProject_A5_GoesThroughFirstSecondAndFinalCheck_OrIsSentBackAndResubmitted()
        {
            var cookies = site.SignIn();
            int member = Member();
            string name = "项目" + AdminSiteFixture.Unique(6);
            int project = NewProject(name, 0, 0, member);
            Assert.Contains(name, site.Send(cookies, "/Home/Check"));
            Assert.Contains(name, site.Send(cookies, "/Home/Project"));

            // A type the list does not know changes nothing.
            Assert.Contains(name, site.Send(cookies, "/Home/Check", "ids=" + project + "&type=5"));
            Assert.Equal("0/0", State(project));
            Assert.DoesNotContain(name, site.Send(cookies, "/Home/Check", "ids=" + project + "&type=0"));
            Assert.Equal("2/0", State(project));
            Assert.Contains(name, site.Send(cookies, "/Home/CheckAgain"));
            Assert.DoesNotContain(name, site.Send(cookies, "/Home/CheckAgain", "ids=" + project + "&type=1"));
            Assert.Equal("3/0", State(project));
            Assert.Contains(name, site.Send(cookies, "/Home/CheckEnd"));
            Assert.DoesNotContain(name, site.Send(cookies, "/Home/CheckEnd", "ids=" + project + "&type=1"));
            Assert.Equal("1/0", State(project));
            // Passed in the second check (type 0), a project moves on to the final check with its status kept.
            int passed = NewProject("复审" + AdminSiteFixture.Unique(6), 2, 3, member);
            site.Send(cookies, "/Home/CheckAgain", "ids=" + passed + "&type=0");
            Assert.Equal("3/3", State(passed));

            // Sent back: it waits in the fail list, then returns to the first check; deleted from there with the first one.
            string back = "退回" + AdminSiteFixture.Unique(6);
            int other = NewProject(back, 0, 0, member);
            site.Send(cookies, "/Home/Check", "ids=" + other + "&type=1");
            Assert.Equal("4/0", State(other));
            Assert.Contains(back, site.Send(cookies, "/Home/FirstCheckFail"));
            site.Send(cookies, "/Home/FirstCheckFail", "ids=" + other + "&type=10");
            Assert.Equal("0/0", State(other));
            Assert.DoesNotContain(back, site.Send(cookies, "/Home/Check", "ids=" + project + "," + other + "&type=-2"));
            Assert.Null(State(project));
            Assert.Null(State(other));
        }

        [Fact]
        public void FullSubscription_A6_IsApproved_ThenDeletedFromTheFailList()
        {
            var cookies = site.SignIn();
            string name = "满标" + AdminSiteFixture.Unique(6);
            int project = NewProject(name, 1, 4, Member());
            Assert.Contains(name, site.Send(cookies, "/Home/ManbiaoCheck"));
            site.Send(cookies, "/Home/ManbiaoCheck", "ids=" + project + "&type=0");
            Assert.Equal("1/4", State(project));
            site.Send(cookies, "/Home/ManbiaoCheck", "ids=" + project + "&type=1");
            Assert.Equal("1/5", State(project));
            Assert.Contains(name, site.Send(cookies, "/Home/ManbiaoCheckFail"));
            site.Send(cookies, "/Home/ManbiaoCheckFail", "ids=" + project);
            Assert.Null(State(project));
        }

        [Fact]
        public void StageLists_A7_ShowEachStage_AndDelete()
        {
            var cookies = site.SignIn();
            string going = "筹资" + AdminSiteFixture.Unique(6), hot = "预热" + AdminSiteFixture.Unique(6), done = "结束" + AdminSiteFixture.Unique(6), failed = "失败" + AdminSiteFixture.Unique(6);
            int goingId = NewProject(going, 1, 2, Member());
            NewProject(hot, 1, 3, null);
            NewProject(done, 1, 4, null);
            NewProject(failed, 1, -2, null);
            site.Execute("INSERT INTO BookProject (UserId, ProjectId, BookNum, BookMoney, AddTime, ProjectStatus, IsBook) VALUES (1, @p0, 2, 200, @p1, 2, 0)", goingId, DateTime.Now);
            Assert.Contains(going, site.Send(cookies, "/Home/Projecting"));
            Assert.Contains(hot, site.Send(cookies, "/Home/PreHot"));
            foreach (string page in new[] { "Projecteding", "Projected", "SuccessProject" })
            {
                Assert.Contains(done, site.Send(cookies, "/Home/" + page));
            }
            Assert.Contains(failed, site.Send(cookies, "/Home/FailProject"));
            Assert.DoesNotContain(going, site.Send(cookies, "/Home/Projecting", "ids=" + goingId));
            Assert.Null(State(goingId));
        }

        [Fact]
        public void Push_A8_SendsProjectsInWarmUpOrFinancing_Only()
        {
            var cookies = site.SignIn();
            int member = Member();
            int project = NewProject("推送" + AdminSiteFixture.Unique(6), 1, 2, member);
            Assert.Contains("\"code\":0", site.Send(cookies, "/Home/PushProduct", "id=" + project));
            Assert.Contains("received project " + project, site.Send(cookies, "/Home/PushCsaiProject", "id=" + project));
            int early = NewProject("未到" + AdminSiteFixture.Unique(6), 0, 0, member);
            Assert.Contains("\"code\":-1", site.Send(cookies, "/Home/PushProduct", "id=" + early));
            Assert.Contains("\"code\":-1", site.Send(cookies, "/Home/PushCsaiProject", "id=" + early));
        }

        [Fact]
        public void PartnerFeed_A9_ListsFullProjects_AndGivesADetail_ToASignedInCaller()
        {
            int project = NewProject("中诺" + AdminSiteFixture.Unique(6), 1, 5, null);
            Uri uri;
            site.Send(new CookieContainer(), "/Home/GetProjectList/1", null, out uri);
            Assert.Equal("/Account/Login", uri.AbsolutePath);
            var cookies = site.SignIn();
            Assert.Contains("\"pid\":\"" + project + "\"", site.Send(cookies, "/Home/GetProjectList/1"));
            Assert.Contains("ProjectDetail/" + project + ".html", site.Send(cookies, "/Home/GetProjectDetailById/" + project));
        }

        [Fact]
        public void SubscriptionNotice_A10_AddsTheMemberAndTheBooking_WhenSigned()
        {
            string name = "认购" + AdminSiteFixture.Unique(6);
            int project = NewProject(name, 1, 2, null);
            string phone = "136" + AdminSiteFixture.Unique(8), card = "110101199001011234";
            string sign = Md5("YOUR_CUSTOMER_NO" + phone + project + "500" + card + "YOUR_SIGN_KEY").ToLowerInvariant();
            string form = "phonenumber=" + phone + "&projectid=" + project + "&fullname=zhang&idnumber=" + card;
            var anonymous = new CookieContainer();
            Assert.Contains("签名错误", site.Send(anonymous, "/api/notify_url", form + "&amount=500&sign=bad"));
            Assert.Contains("认购金额必须大于0", site.Send(anonymous, "/api/notify_url", form + "&amount=0&sign=" + sign));
            Assert.Contains("\"amount\":\"500\"", site.Send(anonymous, "/api/notify_url", form + "&amount=500&sign=" + sign));
            Assert.NotEqual(Md5("888888"), site.Scalar("SELECT Password FROM Users WHERE Name = @p0", phone));
            Assert.Equal(5L, Number("SELECT BookNum FROM BookProject WHERE ProjectId = @p0", project));
            Assert.Equal("500|95", site.Scalar("SELECT CAST(ProjectMoney AS int) || '|' || ProjectResidueAmount FROM ZCProjects WHERE Id = @p0", project));
            // 96 shares are more than the 95 left: refused, and the project keeps its figures.
            Assert.Contains("剩余份数不足", site.Send(anonymous, "/api/notify_url", form + "&amount=9600&sign=" + Md5("YOUR_CUSTOMER_NO" + phone + project + "9600" + card + "YOUR_SIGN_KEY").ToLowerInvariant()));
            Assert.Equal("500|95", site.Scalar("SELECT CAST(ProjectMoney AS int) || '|' || ProjectResidueAmount FROM ZCProjects WHERE Id = @p0", project));
            // The member's detail page (A32) lists the booking with its time.
            string detail = site.Send(site.SignIn(), "/Home/LookUserDetails/" + site.Scalar("SELECT Id FROM Users WHERE Name = @p0", phone));
            Assert.Matches("<td>" + name + "</td>\\s*<td>[^<]*</td>\\s*<td>5</td>\\s*<td>500[.0]*</td>\\s*<td>[^<]*</td>\\s*<td>[^<]*" + DateTime.Now.Year, detail);
        }

        [Fact]
        public void Industries_A16_AreListed_AndOnlyOneWithoutSubIndustriesIsDeleted()
        {
            var cookies = site.SignIn();
            string unique = AdminSiteFixture.Unique(6), parent = "行业" + unique, child = "子行业" + unique;
            site.Execute("INSERT INTO ZCIndustry (IndustryTypeName, FatherId) VALUES (@p0, 0)", parent);
            object parentId = site.Scalar("SELECT Id FROM ZCIndustry WHERE IndustryTypeName = @p0", parent);
            site.Execute("INSERT INTO ZCIndustry (IndustryTypeName, FatherId) VALUES (@p0, @p1)", child, parentId);
            object childId = site.Scalar("SELECT Id FROM ZCIndustry WHERE IndustryTypeName = @p0", child);
            Assert.Contains(child, site.Send(cookies, "/Home/Industry", "name=&pageSize=100"));
            // 页码按钮以列表自己的表单 POST：名称与每页保持所查的值；GET 的列表每页 5 条
            string first = site.Send(cookies, "/Home/Industry", "name=" + unique + "&pageSize=1&pageIndex=1"), second = site.Send(cookies, "/Home/Industry", ListForm(first) + "&pageIndex=2");
            Assert.True(first.Contains(child) != second.Contains(child) && second.Contains(unique + "</td>"), second);
            Assert.Equal("pageSize=5", ListForm(site.Send(cookies, "/Home/Industry")));
            site.Send(cookies, "/Home/Industry", "ids=" + parentId);
            Assert.Equal(2L, Number("SELECT COUNT(*) FROM ZCIndustry WHERE Id IN (@p0, @p1)", parentId, childId));
            site.Send(cookies, "/Home/Industry", "ids=" + childId);
            Assert.Equal(1L, Number("SELECT COUNT(*) FROM ZCIndustry WHERE Id IN (@p0, @p1)", parentId, childId));
        }

        [Fact]
        public void StarRatings_A17_AreAveragedPerProjectAndKind()
        {
            var cookies = site.SignIn();
            int first = NewProject("评分" + AdminSiteFixture.Unique(6), 1, 2, null), second = NewProject("评分" + AdminSiteFixture.Unique(6), 1, 2, null);
            // Two members' marks as the member site's rating form writes them (Member/ProjectStar): 4 总评, 6 口味, 7 环境, 8 价格
            site.Execute("INSERT INTO ProjectStar (UserId, ProjectId, ProjectStatus, ProjectStarRate, AddTime) VALUES (@p0, @p2, 4, 5, @p4), (@p1, @p2, 4, 3, @p4), (@p0, @p2, 6, 2, @p4), (@p1, @p2, 6, 4, @p4), " +
                "(@p0, @p2, 7, 1, @p4), (@p0, @p2, 8, 1, @p4), (@p1, @p2, 8, 5, @p4), (@p0, @p3, 4, 1, @p4), (@p1, @p3, 4, 1, @p4), (@p1, @p3, 8, 2, @p4)", Member(), Member(), first, second, DateTime.Now);
            string list = site.Send(cookies, "/Home/ProjectStarList", "pageIndex=1&pageSize=1000");
            // kind:average of each row of a project
            Func<int, string> averages = project => string.Join(" ", Regex.Matches(list, "<td>" + project + "</td>\\s*<td>(\\d+)</td>\\s*<td>(\\d+)</td>").Cast<Match>().Select(m => m.Groups[2].Value + ":" + m.Groups[1].Value));
            Assert.Equal("4:4 6:3 7:1 8:3", averages(first));
            Assert.Equal("4:1 8:2", averages(second));
            // 后面的页由页码按钮以列表的表单 POST 到 ProjectStarList
            string one = site.Send(cookies, "/Home/ProjectStarList", "pageIndex=1&pageSize=1");
            Assert.Contains("action=\"/Home/ProjectStarList\"", one);
            Assert.Contains("第 2 / ", site.Send(cookies, "/Home/ProjectStarList", ListForm(one) + "&pageIndex=2"));
        }

        [Fact]
        public void Comments_A18_AreApproved_Shown_AndDeleted()
        {
            var cookies = site.SignIn();
            string text = "评论" + AdminSiteFixture.Unique(6);
            int member = Member();
            site.Execute("UPDATE Users SET NickName = @p0 WHERE Id = @p1", "昵称" + text, member);
            site.Execute("INSERT INTO ProjectComment (FromUserId, ProjectId, CommentTime, CommentContent, status, AddTime) VALUES (@p2, @p3, @p1, @p0, 0, @p1)", text, DateTime.Now, member, NewProject("被评" + AdminSiteFixture.Unique(6), 1, 2, member));
            object id = site.Scalar("SELECT Id FROM ProjectComment WHERE CommentContent = @p0", text);
            Assert.Contains("<td>昵称" + text + "</td>", site.Send(cookies, "/Home/Comment", "pageSize=1000"));
            site.Send(cookies, "/Home/Comment", "ids=" + id + "&type=1&pageSize=1000");
            Assert.Equal(1L, Number("SELECT status FROM ProjectComment WHERE Id = @p0", id));
            Assert.Contains(text, site.Send(cookies, "/Home/CommentShow/" + id));
            site.Send(cookies, "/Home/Comment", "ids=" + id + "&type=0");
            Assert.Equal(0L, Number("SELECT COUNT(*) FROM ProjectComment WHERE Id = @p0", id));
        }

        /// <summary>
        /// 列表表单保留的字段（名称、每页），如页码按钮所 POST 的
        /// </summary>
        private static string ListForm(string page)
        {
            return string.Join("&", Regex.Matches(page, "name=\"(name|pageSize)\" value=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value + "=" + Uri.EscapeDataString(WebUtility.HtmlDecode(m.Groups[2].Value))));
        }

        private static string Md5(string text)
        {
            using (var md5 = MD5.Create())
            {
                var hex = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    hex.Append(b.ToString("X2"));
                }
                return hex.ToString();
            }
        }
    }
}
