/*
 * Tests run the member site's project, red packet, content, link and home image services against a
 * real database that is rebuilt before each test. Most rows go in through the services themselves,
 * and some go in directly through Seed. Each test then checks what the services compute from that
 * data: progress rates, the share amount shown for followed projects, which packets land in which
 * list, article ranking and view counts, link types and the home image cache. Some tests also
 * check that a write can be read back through a new service instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tests.Data;
using WellaRen.Common.Application.Content;
using WellaRen.Common.Application.FollowProject;
using WellaRen.Common.Application.FollowProject.Dto;
using WellaRen.Common.Application.HomeImage;
using WellaRen.Common.Application.Links;
using WellaRen.Common.Application.UserRedPacket;
using WellaRen.Common.Application.UserRedPacket.Dto;
using WellaRen.Common.Application.ZCProjects;
using WellaRen.Common.Application.ZCProjects.Dto;
using WellaRen.Common.Models;
using WellaRen.Common.Repository;
using WellaRen.Common.Test.FrameEnum;
using Xunit;

namespace Tests.Services
{
    /// <summary>
    /// The member site's application services (WellaRen.Common.Application) over their repositories (WellaRen.Common.Repository) on a fresh
    /// database, where they reach a branch no site test reaches.
    /// </summary>
    [Collection(TestDatabase.Collection)]
    public class MemberServicesTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts on an empty database,
        /// and the collection attribute keeps these tests from running in parallel with others that
        /// use it.
        /// </summary>
        public MemberServicesTests()
        {
            TestDatabase.CreateFresh();
        }

        /// <summary>
        /// Puts rows straight into the database without going through any service: each row is
        /// added to the set for its runtime type, and everything is saved at once on a single
        /// context.
        /// </summary>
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

        [Fact]
        public void Projects_ProgressRateFollowsEachListsRule_AndRaisedMoneyIsWrittenBack()
        {
            var projects = new ZCProjectsService(new ZCProjectsRespository());
            // Only this preheat project sets shares and investors, and the expected 75 matches
            // (20000 + 30000 + 2 × 5000) / 80000, while the 37.5 matches 30000 / 80000.
            int preheat = projects.PublishProject(new InputZCProjects { ProjectName = "面馆", UserId = 1, ProjectStatus = (int)EnumProjectStatus.项目预热, ProjectPreSetMoney = 80000, ProjectMoney = 30000, ProjectInvestor = 20000, BossNum = 2, ProjectSingleMoney = 5000, ProjectAmount = 40, ProjectCheckStatus = 2 });
            projects.PublishProject(new InputZCProjects { ProjectName = "茶馆", UserId = 1, ProjectStatus = (int)EnumProjectStatus.Ended, ProjectPreSetMoney = 80000, ProjectMoney = 100 });
            int count;

            // Investor money, raised money and the boss shares together against the preset target.
            Assert.Equal(75.0, projects.GetProductProjects(EnumProjectStatus.项目预热).Single().ProjectProgressRate);
            // Raised money alone, or 100 for ended projects.
            Assert.Equal(37.5, projects.GetProjectsByConditions(null, 0, null, null, EnumProjectStatus.项目预热, 1, 10, out count).Single().ProjectProgressRate);
            // The ended project raised only 100 of 80000, yet it still reports 100.
            Assert.Equal(100, projects.GetProjectsByConditions(null, 0, null, null, EnumProjectStatus.Ended, 1, 10, out count).Single().ProjectProgressRate);

            // User 5 follows only the preheat project, so the 0.2 expected below comes from 80000
            // / 40 / 10000.
            new FollowProjectService(new FollowProjectRepository()).InsertProjectFollow(new InputFollowProject { UserId = 5, ProjectId = preheat });
            // A followed project's single share is the preset target / ProjectAmount / 10000.
            Assert.Equal(0.2m, projects.GetMyAttentionCheckStatusProject(5, 2, 1, 10, out count).Single().ProjectSingleMoney);

            OutputZCProjects project = projects.GetProjectById(preheat);
            // Only the named ProjectMoney field is updated, from 30000 to 30500.
            Assert.True(projects.UpdateProject(new InputZCProjects { id = preheat, ProjectMoney = project.ProjectMoney + 500 }, new List<string> { "ProjectMoney" }));
            // A new service reads the amount back, so the check confirms the value was saved to
            // the database.
            Assert.Equal(30500m, new ZCProjectsService(new ZCProjectsRespository()).GetProjectById(preheat).ProjectMoney);
            // The status is read from the copy fetched before the update and is exposed as
            // ZhiChouState.
            Assert.Equal((int)EnumProjectStatus.项目预热, project.ZhiChouState);
        }

        [Fact]
        public void RedPackets_SignUpGiftFollowsTheSetting_AndValidityDecidesTheLists()
        {
            // The assertions expect this setting to give user 7 three packets: two Normal ones
            // with a minimum investment of 100 that show as one entry, and one unlimited packet of
            // 5.
            Seed(new SysSetting { RedPacketSwitch = true, RedPacketConfigByWeb = "10-100-2-3-false;5-0-1-1-true;", AddDate = DateTime.Now });
            var packets = new UserRedPacketService(new UserRedPacketRespository(), new SysSettingRespository());
            Assert.True(packets.AddUserRedPacket(7));
            Assert.Equal(3, packets.GetUserRedPacketCountByUserId(7));
            Assert.Equal(5m, packets.GetUserRedPacketByUnlimited(7).Single().Money);
            // Two Normal packets of the same money show once.
            OutputUserRedPacket normal = packets.GetUserRedPacketByNormalAndDistinct(7).Single();
            Assert.Equal(100m, normal.MinInvestmentMoney);

            // A packet whose validity ended yesterday shows up in the expired list and stays out
            // of the unlimited list, which still holds one entry.
            Assert.True(packets.AddUserRedPacket(new InputUserRedPacket { UsersId = 7, Money = 8m, Type = 25, ValidTime = DateTime.Now.AddDays(-1), AddDate = DateTime.Now }));
            int count;
            Assert.Equal(8m, packets.GetUserRedPacketByExpire(7, 1, 10, out count).Single().Money);
            Assert.Single(packets.GetUserRedPacketByUnlimited(7));
        }

        [Fact]
        public void ContentAndLinks_ViewCountsRankArticles_PartnersAndCachedImages()
        {
            var read = new Content { Id = Guid.NewGuid(), ContentCategoryId = 26, Title = "多读", CheckStatus = 1, TotalNum = 1, AddDate = DateTime.Now.AddDays(-1) };
            var other = new Content { Id = Guid.NewGuid(), ContentCategoryId = 26, Title = "少读", CheckStatus = 1, TotalNum = 2, AddDate = DateTime.Now };
            // The Type 2 link is expected as the partner and the Type 1 link as the friend link.
            Seed(read, other, new Links { Name = "伙伴", Type = 2, IsFirst = true, AddDate = DateTime.Now }, new Links { Name = "友链", Type = 1, AddDate = DateTime.Now },
                new HomeImage { Name = "一", AddDate = DateTime.Now });

            var contents = new ContentService(new ContentRespository());
            // Both overloads, by id and by entity, add one view each, taking the article from 1 to
            // 3 views so that it ranks above the other article's 2.
            contents.UpdateTotalNum(read.Id);
            contents.UpdateTotalNum(contents.GetContentById(read.Id));
            int count;
            Assert.Equal(new[] { "多读", "少读" }, contents.GetContentsByCategoryByTotalNumDesc(26, 1, 10, out count).Select(c => c.Title));
            Assert.Equal(3, contents.GetContentById(read.Id).TotalNum);
            // Starting from the older article's date, the call with true returns the newer article
            // in the same category.
            Assert.Equal("少读", contents.GetContentPrevOrNext(true, read.AddDate, 26).Title);

            var links = new LinksService(new LinksRespository());
            Assert.True(links.GetPartners().Single().IsFirst);
            Assert.Equal("友链", links.GetFriendLinks().Single().Name);

            var images = new HomeImageService(new HomeImageRespository());
            // The first call caches one image, so the image seeded afterward is missing from the
            // cached list but is returned by GetAllHomeImage.
            Assert.Single(images.GetHomeImagesListByCache());
            Seed(new HomeImage { Name = "二", AddDate = DateTime.Now });
            Assert.Single(images.GetHomeImagesListByCache());
            Assert.Equal(2, images.GetAllHomeImage().Count);
        }
    }
}
