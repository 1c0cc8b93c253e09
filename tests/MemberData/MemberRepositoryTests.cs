/*
 * Exercises the member-site repositories against a database rebuilt for each test: activities by
 * start and end time, sales filtered by date, user registration and password lookups, red-packet
 * totals and lists, and articles per category. Each test seeds rows with Save, then reads them
 * through the repository under test. It checks both the returned rows and the total count given
 * through the out parameter. The expected values are worked out from the seeded dates, sums and
 * sort keys, so changing a seed row means recomputing them.
 */
using System;
using System.Linq;
using Tests.Data;
using WellaRen.Common.Models;
using WellaRen.Common.Repository;
using Xunit;

namespace Tests.MemberData
{
    /// <summary>
    /// WellaRen.Common.Repository repositories the member site's activity, sales, sign-in, registration, red-packet and
    /// article pages rest on, on a fresh database.
    /// </summary>
    [Collection(TestDatabase.Collection)]
    public class MemberRepositoryTests
    {
        public MemberRepositoryTests()
        {
            TestDatabase.CreateFresh();
        }

        /// <summary>
        /// Each row goes into the set for its runtime type, and one SaveChanges writes them all.
        /// After that, Entity Framework has filled generated keys into the objects, which the
        /// activity test relies on for ended.Id.
        /// </summary>
        internal static void Save(params object[] rows)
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
        public void Activities_EndedAndRunning_ArePagedWithTheirTotal()
        {
            DateTime now = DateTime.Now;
            var running = new Activity { ActivityName = "running", ActivityStartTime = now.AddDays(-1), ActivityEndTime = now.AddDays(1) };
            // Relative to now, three activities ended one, two and three days ago, one is running
            // and one has not started.
            var ended = new Activity { ActivityName = "ended3", ActivityStartTime = now.AddDays(-9), ActivityEndTime = now.AddDays(-3) };
            Save(running, ended,
                new Activity { ActivityName = "ended1", ActivityStartTime = now.AddDays(-9), ActivityEndTime = now.AddDays(-1) },
                new Activity { ActivityName = "ended2", ActivityStartTime = now.AddDays(-9), ActivityEndTime = now.AddDays(-2) },
                new Activity { ActivityName = "coming", ActivityStartTime = now.AddDays(1), ActivityEndTime = now.AddDays(2) });
            using (var repo = new ActivityRepository())
            {
                int count;
                // Three ended rows on pages of two leave one on page two. ended3 has both the
                // earliest end and the lowest id of the three, so it comes last under a descending
                // order by either.
                var page = repo.GetActivityByEndTime(2, 2, out count);
                Assert.Equal(3, count);
                Assert.Equal("ended3", page.Single().ActivityName);
                // Only the running activity has started and not yet ended.
                Assert.Equal("running", repo.GetActivityByStartTime(1, 10, out count).Single().ActivityName);
                Assert.Equal(1, count);
                Assert.True(repo.IsEnd(ended.Id));
                Assert.False(repo.IsEnd(running.Id));
            }
        }

        [Fact]
        public void Sales_OneDateMeansThatDay_TwoDatesAnInclusiveRange()
        {
            // Project 1 has four sales from 1 to 3 May. The project 2 sale on 1 May must never be
            // counted.
            Save(new Sales { ProjectId = 1, Date = new DateTime(2016, 5, 1, 10, 0, 0) },
                new Sales { ProjectId = 1, Date = new DateTime(2016, 5, 1, 18, 0, 0) },
                new Sales { ProjectId = 1, Date = new DateTime(2016, 5, 2, 9, 0, 0) },
                new Sales { ProjectId = 1, Date = new DateTime(2016, 5, 3) },
                new Sales { ProjectId = 2, Date = new DateTime(2016, 5, 1, 12, 0, 0) });
            using (var repo = new SalesRespository())
            {
                int count;
                // A start date alone matches the two 1 May sales, at 10:00 and 18:00.
                Assert.Equal(2, repo.GetSaleListById(1, 1, 10, "2016-05-01", null, out count).Count);
                Assert.Equal(2, count);
                // An empty start with an end date returns only the 2 May sale, so the empty string
                // acts like a missing date.
                Assert.Equal(new DateTime(2016, 5, 2, 9, 0, 0), repo.GetSaleListById(1, 1, 10, "", "2016-05-02", out count).Single().Date);
                // The 3 May sale is at midnight, so it falls inside a range ending on 2016-05-03.
                Assert.Equal(4, repo.GetSaleListById(1, 1, 10, "2016-05-01", "2016-05-03", out count).Count);
                // Without dates, all four sales count. A page of three at position 2 holds the one
                // left over, the earliest sale, which comes last under newest-first order.
                var last = repo.GetSaleListById(1, 2, 3, null, null, out count);
                Assert.Equal(4, count);
                Assert.Equal(new DateTime(2016, 5, 1, 10, 0, 0), last.Single().Date);
            }
        }

        [Fact]
        public void Users_RegistrationChecks_AndSignInLookups()
        {
            using (var repo = new UsersRespository())
            {
                // UserRegister returns the saved user with its generated id, which the lookups
                // below use.
                Users user = repo.UserRegister(new Users { Name = "alice", NickName = "小红", Password = "p1", PayPassword = "pay1", AddDate = DateTime.Now });
                Assert.True(user.Id > 0);
                Assert.True(repo.IsUserNameRepetition("alice"));
                Assert.False(repo.IsUserNameRepetition("bob"));
                Assert.True(repo.IsUserNickName("小红"));
                Assert.Equal(user.Id, repo.GetUser("alice").Id);
                Assert.Null(repo.GetUser("bob"));
                Assert.Equal("pay1", repo.GetUserPayPassword(user.Id));
                // An id with no user gives an empty string, not null.
                Assert.Equal("", repo.GetUserPayPassword(user.Id + 1));

                Assert.True(repo.ChangePassword(user.Id, "p2"));
                Assert.True(repo.ChangePayPassword(user.Id, "pay2"));
                Assert.Equal("p2", repo.GetUserPassword(user.Id));
                Assert.Equal("pay2", repo.GetUserPayPassword(user.Id));
            }
            // A second repository reads the user again, so the nickname is checked from a new
            // instance.
            using (var repo = new UsersRespository())
            {
                Assert.Equal("小红", repo.GetUser("alice").NickName);
            }
        }

        [Fact]
        public void RedPackets_OnlyValidActivatedOnesCount_AndListsPageNewestFirst()
        {
            DateTime now = DateTime.Now;
            // For user 1, only the first two rows are type 20 and still valid. The third has
            // expired and the fourth has another type.
            Save(new UserRedPacket { UsersId = 1, Type = 20, Money = 10, ValidTime = now.AddDays(1), AddDate = now.AddDays(-4) },
                new UserRedPacket { UsersId = 1, Type = 20, Money = 5, MinInvestmentMoney = 2, ValidTime = now.AddDays(1), AddDate = now.AddDays(-3) },
                new UserRedPacket { UsersId = 1, Type = 20, Money = 100, ValidTime = now.AddDays(-1), AddDate = now.AddDays(-2) },
                new UserRedPacket { UsersId = 1, Type = 25, Money = 7, ValidTime = now.AddDays(1), AddDate = now.AddDays(-1) },
                new UserRedPacket { UsersId = 2, Type = 20, Money = 50, ValidTime = now.AddDays(1), AddDate = now });
            using (var repo = new UserRedPacketRespository())
            {
                // The total is Money summed over those two rows, 10 + 5 = 15. A user with no
                // packets gets 0.
                Assert.Equal(15m, repo.GetUserRedPacketCount(1));
                Assert.Equal(0m, repo.GetUserRedPacketCount(3));
                // The same two rows, in the order they were added.
                Assert.Equal(new[] { 10m, 5m }, repo.GetUserRedPacketByUnused(1).Select(n => n.Money));

                int count;
                // By AddDate newest first, user 1's rows run 7, 100, 5, 10, so page 1 of size 2 is
                // 7 and 100. The count covers all four, whatever their type or validity.
                Assert.Equal(new[] { 7m, 100m }, repo.GetUserRedPacket(n => n.UsersId == 1, 1, 2, out count).Select(n => n.Money));
                Assert.Equal(4, count);
                // The caller's predicate narrows the list to the expired packet alone, and the
                // count follows the filter.
                Assert.Equal(100m, repo.GetUserRedPacket(n => n.UsersId == 1 && n.ValidTime < DateTime.Now, 1, 10, out count).Single().Money);
                Assert.Equal(1, count);
            }
        }

        [Fact]
        public void ContentsForMenu_AreTheCategorysUndeletedArticles_BySortDescending()
        {
            // Category 4's row has the same high Sort as the deleted one, so either leaking in
            // would change the first title.
            Save(new Content { Id = Guid.NewGuid(), ContentCategoryId = 3, Title = "a", Author = "x", Sort = 1, AddDate = DateTime.Now },
                new Content { Id = Guid.NewGuid(), ContentCategoryId = 3, Title = "b", Sort = 5, AddDate = DateTime.Now },
                new Content { Id = Guid.NewGuid(), ContentCategoryId = 3, Title = "deleted", Sort = 9, IsDeleted = true, AddDate = DateTime.Now },
                new Content { Id = Guid.NewGuid(), ContentCategoryId = 4, Title = "other", Sort = 9, AddDate = DateTime.Now });
            using (var repo = new ContentRespository())
            {
                var list = repo.GetContentsByCategoryForMenu(3);
                Assert.Equal(new[] { "b", "a" }, list.Select(n => n.Title));
                // The author is carried into the menu list; "a" is second after sorting.
                Assert.Equal("x", list[1].Author);
            }
        }
    }
}
