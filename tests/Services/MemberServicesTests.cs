using System;
using System.Collections.Generic;
using System.Linq;
using MeltaRo.P2P.Common;
using Tests.Data;
using WellaRen.Common.Application.BookProject;
using WellaRen.Common.Application.BookProject.Dto;
using WellaRen.Common.Application.ChangeAssetsLog.Dto;
using WellaRen.Common.Application.Content;
using WellaRen.Common.Application.FollowProject;
using WellaRen.Common.Application.FollowProject.Dto;
using WellaRen.Common.Application.Goods;
using WellaRen.Common.Application.Goods.Dto;
using WellaRen.Common.Application.HomeImage;
using WellaRen.Common.Application.Links;
using WellaRen.Common.Application.Orders;
using WellaRen.Common.Application.Orders.Dto;
using WellaRen.Common.Application.ProductOrders;
using WellaRen.Common.Application.ProductOrders.Dto;
using WellaRen.Common.Application.SupportReward;
using WellaRen.Common.Application.SupportReward.Dto;
using WellaRen.Common.Application.TChangeAssetsLog;
using WellaRen.Common.Application.UserBank;
using WellaRen.Common.Application.UserBank.Dto;
using WellaRen.Common.Application.UserPoint;
using WellaRen.Common.Application.UserPoint.Dto;
using WellaRen.Common.Application.UserPointLog;
using WellaRen.Common.Application.UserPointLog.Dto;
using WellaRen.Common.Application.UserPointRule;
using WellaRen.Common.Application.UserRedPacket;
using WellaRen.Common.Application.UserRedPacket.Dto;
using WellaRen.Common.Application.Users;
using WellaRen.Common.Application.Users.Dto;
using WellaRen.Common.Application.UserWithdraw;
using WellaRen.Common.Application.UserWithdraw.Dto;
using WellaRen.Common.Application.ZCProjects;
using WellaRen.Common.Application.ZCProjects.Dto;
using WellaRen.Common.Models;
using WellaRen.Common.Repository;
using WellaRen.Common.Test.FrameEnum;
using Xunit;

namespace Tests.Services
{
    /// <summary>
    /// The member site's application services (003) over their repositories (006) on a fresh
    /// database, one test per group of jobs.
    /// </summary>
    [Collection(TestDatabase.Collection)]
    public class MemberServicesTests
    {
        public MemberServicesTests()
        {
            TestDatabase.CreateFresh();
        }

        private static void Seed(params object[] rows)
        {
            using (var db = new ZCEntities())
            {
                foreach (var row in rows)
                {
                    db.Set(row.GetType()).Add(row);
                }
                db.SaveChanges();
            }
        }

        private static int Register(string name, string password)
        {
            string error;
            var hash = EncryptionHelper.StringToMD5(password, 32);
            return new UsersService(new UsersRespository()).UserRegister(new InputUsers { Name = name, NickName = "n" + name, Password = hash, PayPassword = hash, AddDate = DateTime.Now }, out error).Id;
        }

        [Fact]
        public void Users_RegisterSignInAndChangePasswords_CheckThePlainPasswordAgainstTheStoredMd5()
        {
            var users = new UsersService(new UsersRespository());
            string error;
            int id = Register("13800000001", "secret1");
            Assert.Null(users.UserRegister(new InputUsers { Name = "13800000001" }, out error));
            Assert.NotEmpty(error);

            Assert.True(users.UserLogin(new OutputUser { Name = "13800000001", Password = "secret1" }, DateTime.Now.AddDays(7), out error));
            Assert.False(users.UserLogin(new OutputUser { Name = "13800000001", Password = "secret2" }, DateTime.Now.AddDays(7), out error));
            Assert.NotEmpty(error);
            Assert.False(users.UserLogin(new OutputUser { Name = "13900000000", Password = "secret1" }, out error));

            Assert.False(users.ChangePassword(id, "wrong", "secret2", out error));
            Assert.True(users.ChangePassword(id, "secret1", "secret2", out error));
            Assert.True(new UsersService(new UsersRespository()).UserLogin(new OutputUser { Name = "13800000001", Password = "secret2" }, out error));
            Assert.False(users.ChangePayPassword(id, "secret2", "pay2", out error));
            Assert.True(users.ChangePayPassword(id, "secret1", "pay2", out error));
            Assert.Equal(EncryptionHelper.StringToMD5("pay2", 32), new UsersRespository().GetUserPayPassword(id));

            Assert.True(users.UpdateUser(new InputUsers { Id = id, Status = 1 }, new List<string> { "Status" }));
            Assert.False(new UsersService(new UsersRespository()).UserLogin(new OutputUser { Name = "13800000001", Password = "secret2" }, DateTime.Now.AddDays(7), out error));
        }

        [Fact]
        public void Projects_ProgressRateFollowsEachListsRule_AndRaisedMoneyIsWrittenBack()
        {
            var projects = new ZCProjectsService(new ZCProjectsRespository());
            int preheat = projects.PublishProject(new InputZCProjects { ProjectName = "面馆", UserId = 1, ProjectStatus = (int)EnumProjectStatus.项目预热, ProjectPreSetMoney = 80000, ProjectMoney = 30000, ProjectInvestor = 20000, BossNum = 2, ProjectSingleMoney = 5000, ProjectAmount = 40, ProjectCheckStatus = 2 });
            projects.PublishProject(new InputZCProjects { ProjectName = "茶馆", UserId = 1, ProjectStatus = (int)EnumProjectStatus.Ended, ProjectPreSetMoney = 80000, ProjectMoney = 100 });
            int count;

            // Investor money, raised money and the boss shares together against the preset target.
            Assert.Equal(75.0, projects.GetProductProjects(EnumProjectStatus.项目预热).Single().ProjectProgressRate);
            // Raised money alone, or 100 for ended projects.
            Assert.Equal(37.5, projects.GetProjectsByConditions(null, 0, null, null, EnumProjectStatus.项目预热, 1, 10, out count).Single().ProjectProgressRate);
            Assert.Equal(100, projects.GetProjectsByConditions(null, 0, null, null, EnumProjectStatus.Ended, 1, 10, out count).Single().ProjectProgressRate);

            new FollowProjectService(new FollowProjectRepository()).InsertProjectFollow(new InputFollowProject { UserId = 5, ProjectId = preheat });
            // A followed project's single share is the preset target / ProjectAmount / 10000.
            Assert.Equal(0.2m, projects.GetMyAttentionCheckStatusProject(5, 2, 1, 10, out count).Single().ProjectSingleMoney);

            OutputZCProjects project = projects.GetProjectById(preheat);
            Assert.True(projects.UpdateProject(new InputZCProjects { id = preheat, ProjectMoney = project.ProjectMoney + 500 }, new List<string> { "ProjectMoney" }));
            Assert.Equal(30500m, new ZCProjectsService(new ZCProjectsRespository()).GetProjectById(preheat).ProjectMoney);
            Assert.Equal((int)EnumProjectStatus.项目预热, project.ZhiChouState);
        }

        [Fact]
        public void BookingsAndOrders_AreStoredAndRead_WithThePlainTypesTheSiteUses()
        {
            var reward = new SupportReward { ProjectId = 3, SupportMoney = 99m, PeopleRemain = 10 };
            Seed(reward);
            var bookings = new BookProjectService(new BookProjectRespository());
            Assert.True(bookings.InsertBookProject(new InputBookProject { UserId = 7, ProjectId = 3, BookNum = 2, BookMoney = 200m, IsBook = true, AddTime = DateTime.Now }));
            Assert.Equal(3, bookings.GetBookProjectListByUserId(7, true).Single().ProjectId);
            Assert.Equal(2, bookings.GetSubscriptionCopies(3));

            var orders = new ProductOrdersService(new ProductOrdersRespository());
            int orderId = orders.InsertProjectOrdersOutputId(new InputProductOrders { UserId = 7, ProjectId = 3, SupportRewardId = reward.Id, OrderNo = "P001", SupportMoney = 99m, IsPay = false, AddTime = DateTime.Now });
            int count;
            Assert.Empty(orders.GetProductOrdersList(3, 1, 10, out count));
            Assert.True(orders.UpdateProductOrders(new InputProductOrders { Id = orderId, IsPay = true }, new List<string> { "IsPay" }));
            // Read as the next request would, through new instances (an update leaves its partial
            // entity tracked by the repository that wrote it).
            orders = new ProductOrdersService(new ProductOrdersRespository());
            OutputProductOrders paid = orders.GetProductOrdersByOrdersNo("P001");
            Assert.Equal(3, paid.ProjectId);
            Assert.Equal(orderId, orders.GetProductOrdersList(3, 1, 10, out count).Single().Id);

            var rewards = new SupportRewardService(new SupportRewardRespository());
            OutputSupportReward chosen = rewards.GetSupportRewardByRewardId(paid.SupportRewardId);
            Assert.True(rewards.UpdateSupportReward(new InputSupportReward { Id = chosen.Id, PeopleRemain = chosen.PeopleRemain - 1 }, new List<string> { "PeopleRemain" }));
            Assert.Equal(9, new SupportRewardService(new SupportRewardRespository()).GetSupportRewardByPid(3).Single().PeopleRemain);
        }

        [Fact]
        public void PointsAndMall_RuleOrderStockSignInAndDrawLog()
        {
            var goods = new Goods { GoodName = "杯子", GoodPoint = 30, GoodRestCount = 5, AddTime = DateTime.Now };
            Seed(goods, new UserPointRule { PointEnum = (int)RuleType.Register, Point = 20, AddDate = DateTime.Now });
            Assert.Equal(20, new UserPointRuleService(new UserPointRuleRespository()).GetPointByRule((int)RuleType.Register));

            var mall = new GoodsService(new GoodsRespository());
            OutputGoods good = mall.GetAllGoodsById(goods.Id);
            Assert.True(new OrdersService(new OrdersRespository()).InsertOrders(new InputOrders { UserId = 7, GoodsName = good.GoodName, OrdersGoodsNum = 2, PayPoint = 2 * good.GoodPoint, AddTime = DateTime.Now }));
            Assert.True(mall.UpdateGoods(new InputGoods { Id = good.Id, GoodRestCount = good.GoodRestCount - 2 }, new List<string> { "GoodRestCount" }));
            Assert.Equal(3, mall.GetAllGoodsById(goods.Id).GoodRestCount);

            var signs = new UserPointService(new UserPointRespository());
            Assert.Equal(0, signs.GetUserSign(7));
            Assert.True(signs.InsertUserPoint(new InputUserPoint { UId = 7, Point = 5, SignTime = DateTime.Now, AddDate = DateTime.Now }));
            Assert.Equal(1, signs.GetUserSign(7));

            var log = new UserPointLogService(new UserPointLogRespository());
            Assert.True(log.AddUserPointLog(new InputUserPointLog { Id = Guid.NewGuid(), UId = 7, RuleType = 9, ChangePoint = 100, BeforePoint = 160, EndPoint = 60 }));
            Assert.Single(log.GetLotteryDrawByRuleType(7, 9));
            Assert.Empty(log.GetLotteryDrawByRuleType(7, (int)RuleType.Register));
        }

        [Fact]
        public void RedPackets_SignUpGiftFollowsTheSetting_AndValidityDecidesTheLists()
        {
            Seed(new SysSetting { RedPacketSwitch = true, RedPacketConfigByWeb = "10-100-2-3-false;5-0-1-1-true;", AddDate = DateTime.Now });
            var packets = new UserRedPacketService(new UserRedPacketRespository(), new SysSettingRespository());
            Assert.True(packets.AddUserRedPacket(7));
            Assert.Equal(3, packets.GetUserRedPacketCountByUserId(7));
            Assert.Equal(5m, packets.GetUserRedPacketByUnlimited(7).Single().Money);
            // Two Normal packets of the same money show once.
            OutputUserRedPacket normal = packets.GetUserRedPacketByNormalAndDistinct(7).Single();
            Assert.Equal(100m, normal.MinInvestmentMoney);

            Assert.True(packets.AddUserRedPacket(new InputUserRedPacket { UsersId = 7, Money = 8m, Type = 25, ValidTime = DateTime.Now.AddDays(-1), AddDate = DateTime.Now }));
            int count;
            Assert.Equal(8m, packets.GetUserRedPacketByExpire(7, 1, 10, out count).Single().Money);
            Assert.Single(packets.GetUserRedPacketByUnlimited(7));
        }

        [Fact]
        public void BankCardsAndWithdrawals_OneCardNumberOnce_OneDefault_CheckedMoneyCounts()
        {
            var banks = new UserBankService(new UserBankRespository());
            string error;
            Assert.True(banks.AddUserBank(new InputAndOutputUserBank { UserId = 7, BankNum = "6222000011112222", BankName = "工商银行", IsDefault = true }, out error));
            Assert.False(banks.AddUserBank(new InputAndOutputUserBank { UserId = 8, BankNum = "6222000011112222" }, out error));
            Assert.NotEmpty(error);
            Assert.True(banks.AddUserBank(new InputAndOutputUserBank { UserId = 7, BankNum = "6222000033334444" }, out error));
            int count;
            int second = banks.GetUserBanks(7, 1, 10, out count).Single(b => b.BankNum == "6222000033334444").Id;
            Assert.True(banks.SetDefaule(7, second));
            Assert.Equal(second, banks.GetUserBanks(7, 1, 10, out count).Single(b => b.IsDefault).Id);

            var withdraws = new UserWithdrawService(new UserWithdrawRespository());
            Assert.True(withdraws.InsertUserWithdraw(new InputUserWithdraw { UserId = 7, Money = 300m, CheckStatus = 1, BankCardNum = "6222000033334444", AddDate = DateTime.Now, DealTime = DateTime.Now }));
            Assert.True(withdraws.InsertUserWithdraw(new InputUserWithdraw { UserId = 7, Money = 50m, CheckStatus = 0, AddDate = DateTime.Now, DealTime = DateTime.Now }));
            Assert.Equal(300m, withdraws.GetUserWithdrawCountById(7));
            Assert.Single(withdraws.GetUserWithdraw(7, 1, 1, DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1), out count));
            Assert.Equal(2, count);

            var assets = new TChangeAssetsLogService(new TChangeAssetsLogRespository());
            Assert.True(assets.InsertChangeAssetsLog(new InputTChangeAssetsLog { Id = Guid.NewGuid(), UserId = 7, Category = 120, ChageValue = 300m, AddDate = DateTime.Now }));
            Assert.Single(assets.GetChangeAssetsLogs(7, 1, 10, DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1), 120, out count));
            Assert.Empty(assets.GetChangeAssetsLogs(7, 1, 10, DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1), 20, out count));
        }

        [Fact]
        public void ContentAndLinks_ViewCountsRankArticles_PartnersAndCachedImages()
        {
            var read = new Content { Id = Guid.NewGuid(), ContentCategoryId = 26, Title = "多读", CheckStatus = 1, TotalNum = 1, AddDate = DateTime.Now.AddDays(-1) };
            var other = new Content { Id = Guid.NewGuid(), ContentCategoryId = 26, Title = "少读", CheckStatus = 1, TotalNum = 2, AddDate = DateTime.Now };
            Seed(read, other, new Links { Name = "伙伴", Type = 2, IsFirst = true, AddDate = DateTime.Now }, new Links { Name = "友链", Type = 1, AddDate = DateTime.Now },
                new HomeImage { Name = "一", AddDate = DateTime.Now });

            var contents = new ContentService(new ContentRespository());
            contents.UpdateTotalNum(read.Id);
            contents.UpdateTotalNum(contents.GetContentById(read.Id));
            int count;
            Assert.Equal(new[] { "多读", "少读" }, contents.GetContentsByCategoryByTotalNumDesc(26, 1, 10, out count).Select(c => c.Title));
            Assert.Equal(3, contents.GetContentById(read.Id).TotalNum);
            Assert.Equal("少读", contents.GetContentPrevOrNext(true, read.AddDate, 26).Title);

            var links = new LinksService(new LinksRespository());
            Assert.True(links.GetPartners().Single().IsFirst);
            Assert.Equal("友链", links.GetFriendLinks().Single().Name);

            var images = new HomeImageService(new HomeImageRespository());
            Assert.Single(images.GetHomeImagesListByCache());
            Seed(new HomeImage { Name = "二", AddDate = DateTime.Now });
            Assert.Single(images.GetHomeImagesListByCache());
            Assert.Equal(2, images.GetAllHomeImage().Count);
        }
    }
}
