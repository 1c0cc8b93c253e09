using System;
using System.Collections.Generic;
using System.Linq;
using Tests.Data;
using WellaRen.Common.Models;
using WellaRen.Common.Repository;
using WellaRen.Common.Test.FrameEnum;
using Xunit;

namespace Tests.MemberData
{
    /// <summary>
    /// The project and dividend repositories behind the member site's project lists, on a fresh
    /// database.
    /// </summary>
    [Collection(TestDatabase.Collection)]
    public class ZCProjectsRespositoryTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts on its own fresh
        /// database.
        /// </summary>
        public ZCProjectsRespositoryTests()
        {
            TestDatabase.CreateFresh();
        }

        /// <summary>
        /// Every project gets a preset of 1000 and category 0. A larger daysOnline moves both the
        /// online time and the add time further back.
        /// </summary>
        private static ZCProjects Project(string name, EnumProjectStatus status, decimal money, int boosters, int daysOnline)
        {
            return new ZCProjects { ProjectName = name, ProjectStatus = (int)status, ProjectMoney = money, ProjectPreSetMoney = 1000, ProjectBoosters = boosters, ProjectOnlineTime = DateTime.Now.AddDays(-daysOnline), AddTime = DateTime.Now.AddDays(-daysOnline), Category = 0 };
        }

        [Fact]
        public void StatusQueries_KeepOnlyTheirStatus_AndCountAndSumIt()
        {
            MemberRepositoryTests.Save(Project("hot-a", EnumProjectStatus.项目预热, 100, 5, 1),
                Project("hot-b", EnumProjectStatus.项目预热, 200, 9, 2),
                Project("pre", EnumProjectStatus.预约开店, 0, 0, 3),
                Project("done", EnumProjectStatus.众包成功, 700, 1, 4),
                Project("building", EnumProjectStatus.筹建中, 300, 1, 5),
                new ZCProjects { ProjectName = "product", Category = 1 });
            using (var repo = new ZCProjectsRespository())
            {
                // hot-b comes first even though it went online a day earlier; it has the larger
                // boosters (9) and the larger money (200).
                Assert.Equal(new[] { "hot-b", "hot-a" }, repo.GetHotProjects().Select(m => m.ProjectName));
                Assert.Equal("pre", repo.GetPreHeatProjects(EnumProjectStatus.预约开店).Single().ProjectName);
                Assert.Equal("done", repo.GetSuccessProjects(EnumProjectStatus.众包成功).Single().ProjectName);
                // No row has this status, so the list is empty rather than null.
                Assert.Empty(repo.GetProductProjects(EnumProjectStatus.已下线));
                // Only pre and building come back, so 3 and 6 cover their two statuses and no
                // other row's.
                Assert.Equal(new[] { "pre", "building" }, repo.GetProjectsStatusList(new List<int> { 3, 6 }).Select(m => m.ProjectName));
                // The count takes the status it is given; both hot rows have it.
                Assert.Equal(2, repo.GetSuccessProjectCount(EnumProjectStatus.项目预热));
                Assert.Equal(1, repo.GetDividendProjectCount(EnumProjectType.Product));
                Assert.Equal(6, repo.SetIndexCount());
                // The money of all rows sums to 1300 and the presets to 5000, so this 1000 comes
                // from a subset of the rows.
                Assert.Equal(1000L, repo.SetIndexCountSuccess());
            }
        }

        [Fact]
        public void Conditions_FilterByNameIndustryInitiatorAndCategory_AndPageWithTheTotal()
        {
            var food = new ZCIndustry { IndustryTypeName = "餐饮" };
            var owner = new Users { Name = "wang", NickName = "老王", AddDate = DateTime.Now };
            MemberRepositoryTests.Save(food, owner);
            var a = Project("火锅一号", EnumProjectStatus.开始众包, 900, 1, 1);
            var b = Project("火锅二号", EnumProjectStatus.开始众包, 100, 1, 2);
            var c = Project("火锅三号", EnumProjectStatus.开始众包, 500, 1, 3);
            a.ProjectType = b.ProjectType = food.Id;
            a.UserId = c.UserId = owner.Id;
            c.Category = 1;
            // 火锅旧店 matches the name but not the status; 茶楼 matches the status but not the name.
            MemberRepositoryTests.Save(a, b, c, Project("火锅旧店", EnumProjectStatus.众包成功, 1, 1, 1), Project("茶楼", EnumProjectStatus.开始众包, 1, 1, 1));
            using (var repo = new ZCProjectsRespository())
            {
                int count;
                // The count is all three matches, not just the page. Ordered by money (900, 500,
                // 100), page 2 of size 2 holds only 火锅二号.
                var page = repo.GetProjectsByConditions("火锅", 2, null, "", EnumProjectStatus.开始众包, 2, 2, out count);
                Assert.Equal(3, count);
                Assert.Equal("火锅二号", page.Single().ProjectName);
                Assert.Equal(new[] { "火锅一号", "火锅二号" }, repo.GetProjectsByConditions(null, 0, "餐饮", null, EnumProjectStatus.开始众包, 1, 10, out count).Select(m => m.ProjectName));
                // The initiator is matched here by nickname, and below by user name.
                Assert.Equal(new[] { "火锅一号", "火锅三号" }, repo.GetProjectsByConditions(null, 2, null, "老王", EnumProjectStatus.开始众包, 1, 10, out count).Select(m => m.ProjectName));
                // The extra category argument 1 leaves only the category-1 project among wang's
                // two.
                Assert.Equal("火锅三号", repo.GetProjectsByConditions("", 0, "", "wang", EnumProjectStatus.开始众包, 1, 1, 10, out count).Single().ProjectName);
            }
        }

        [Fact]
        public void MyProjects_AreTheUsersOwnOrFollowedOnes_FilteredByStatusOrCheckStatus()
        {
            using (var repo = new ZCProjectsRespository())
            {
                var mine = Project("mine", EnumProjectStatus.开始众包, 1, 1, 1);
                mine.UserId = 7;
                int id = repo.PublishProject(mine);
                Assert.True(id > 0);
                var followed = Project("followed", EnumProjectStatus.项目预热, 1, 1, 2);
                followed.ProjectCheckStatus = 1;
                repo.PublishProject(followed);
                repo.PublishProject(Project("other", EnumProjectStatus.项目预热, 1, 1, 3));
                // Only user 7's follows count, so the follow by user 8 must not show.
                // PublishProject has to write the new id back, because followed.id is read after
                // it.
                MemberRepositoryTests.Save(new FollowProject { UserId = 7, ProjectId = id }, new FollowProject { UserId = 7, ProjectId = followed.id }, new FollowProject { UserId = 8, ProjectId = followed.id + 1 });

                int count;
                Assert.Equal("mine", repo.GetMyProject(m => m.UserId == 7, 1, 10, out count).Single().ProjectName);
                // Following a project does not make it the user's own, so only mine counts.
                Assert.Equal(1, repo.GetProjectCountByUserId(7));
                // Status 0 takes any status.
                Assert.Equal(new[] { "mine", "followed" }, repo.GetMyAttentionProject(7, 0, 1, 10, out count).Select(m => m.ProjectName));
                Assert.Equal(2, count);
                Assert.Equal("followed", repo.GetMyAttentionProject(7, (int)EnumProjectStatus.项目预热, 1, 10, out count).Single().ProjectName);
                // Mine keeps the default check status, so only the followed project has check
                // status 1.
                Assert.Equal("followed", repo.GetMyAttentionCheckStatusProject(7, 1, 1, 10, out count).Single().ProjectName);
                Assert.Equal(1, count);
            }
        }

        [Fact]
        public void Update_WritesTheNamedFieldsOrAll_AndDelRemovesTheProject()
        {
            int id;
            // A new repository for each step makes each read see only what the step before saved.
            using (var repo = new ZCProjectsRespository())
            {
                id = repo.PublishProject(Project("old", EnumProjectStatus.开始众包, 10, 1, 1));
                // The field list limits the write to ProjectName, so the money of 99 is not
                // stored.
                Assert.True(repo.UpdateProject(new ZCProjects { id = id, ProjectName = "new", ProjectMoney = 99 }, new List<string> { "ProjectName" }));
            }
            using (var repo = new ZCProjectsRespository())
            {
                ZCProjects project = repo.GetProjectById(id);
                Assert.Equal("new", project.ProjectName);
                Assert.Equal(10m, project.ProjectMoney);
                project.ProjectMoney = 99;
                // A null list writes every field.
                Assert.True(repo.UpdateProject(project, null));
            }
            using (var repo = new ZCProjectsRespository())
            {
                Assert.Equal(99m, repo.GetProjectById(id).ProjectMoney);
                Assert.True(repo.Del(id));
                Assert.Null(repo.GetProjectById(id));
                // Deleting an id that is gone returns false rather than throwing.
                Assert.False(repo.Del(id));
            }
        }

        [Fact]
        public void Bonuses_AreListedByProjectAndYear_InPeriodOrder()
        {
            var first = new Bonus { ProjectId = 1, BonusYear = "2016", Periods = "1", BonusStartTime = new DateTime(2016, 1, 1) };
            var second = new Bonus { ProjectId = 1, BonusYear = "2016", Periods = "2", BonusStartTime = new DateTime(2016, 4, 1) };
            var third = new Bonus { ProjectId = 1, BonusYear = "2017", Periods = "1", BonusStartTime = new DateTime(2017, 1, 1) };
            // The rows are saved out of order, with a project-2 bonus as well, so the order
            // asserted below has to come from the query.
            MemberRepositoryTests.Save(second, third, first, new Bonus { ProjectId = 2, BonusYear = "2016", BonusStartTime = new DateTime(2018, 1, 1) });
            using (var repo = new BonusRespository())
            {
                Assert.Equal(new[] { first.Id, second.Id, third.Id }, repo.GetBonusByPid(1).Select(m => m.Id));
                Assert.Equal(new[] { first.Id, second.Id }, repo.GetBonusPeriodsByPid(1, "2016").Select(m => m.Id));
                // This is the latest bonus of the project, the 2017 one.
                Assert.Equal(third.Id, repo.GetBonusByProjectId(1).Id);
                Assert.Equal("2", repo.GetBonusByPeriods(1, second.Id, "2016").Periods);
                // The year has to match as well as the id.
                Assert.Null(repo.GetBonusByPeriods(1, second.Id, "2017"));
            }
        }
    }
}
