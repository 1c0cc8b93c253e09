/*
 * Tests the generic repository's insert, key lookup and paging against a database rebuilt before
 * each test. A nested subclass exposes the protected methods, and it fixes both paging arguments
 * of the paged ones at 2. Each paged assertion therefore expects the third and fourth matches,
 * plus the full match count through the out parameter. AddProject returns each project with its
 * generated id, so later lookups and expected orders can refer to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using Xunit;

namespace Tests.Data
{
    /// <summary>
    /// WellaRen.Common.RepositoryBase Repository&lt;TEntity&gt; over ZCEntities (WellaRen.Common.Models) on a fresh database made from db/schema.sql.
    /// </summary>
    [Collection(TestDatabase.Collection)]
    public class RepositoryTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts on an empty database
        /// file.
        /// </summary>
        public RepositoryTests()
        {
            TestDatabase.CreateFresh();
        }

        /// <summary>
        /// Opens the repository's protected members to the tests.
        /// </summary>
        private class Repo<T> : Repository<T> where T : class
        {
            public bool Add(T entity) { return AddEntity(entity); }
            public T AddOutId(T entity) { return AddEntityOutId(entity); }
            public T Single(Expression<Func<T, bool>> predicate) { return SingleOrDefault(predicate); }
            /// <summary>
            /// With five matches, a page of two at position 2 holds the third and fourth rows in
            /// the method's own order. The three typed variants below page the same way.
            /// </summary>
            public List<T> Page(Expression<Func<T, bool>> where, Expression<Func<T, int>> orderBy, out int count) { return GetPageData(where, orderBy, 2, 2, out count).ToList(); }
            public List<T> PageByInt(Expression<Func<T, bool>> where, Expression<Func<T, int?>> orderBy, out int count) { return GetPageDataByIntOrder(where, orderBy, 2, 2, out count).ToList(); }
            public List<T> PageByDate(Expression<Func<T, bool>> where, Expression<Func<T, DateTime?>> orderBy, out int count) { return GetPageDataByDateTimeOrder(where, orderBy, 2, 2, out count).ToList(); }
            public List<T> PageByDecimal(Expression<Func<T, bool>> where, Expression<Func<T, decimal?>> orderBy, out int count) { return GetPageDataByDecimalOrder(where, orderBy, 2, 2, out count).ToList(); }
        }

        /// <summary>
        /// AddEntityOutId hands back the entity with its generated id set. The repository is
        /// disposed once the row is in.
        /// </summary>
        private static ZCProjects AddProject(ZCProjects project)
        {
            using (var repo = new Repo<ZCProjects>())
            {
                return repo.AddOutId(project);
            }
        }

        [Fact]
        public void Add_GivesBackTheIdentity_AndTheRowIsFoundByKey()
        {
            var first = AddProject(new ZCProjects { ProjectName = "火锅店", ProjectMoney = 1200.5m, ProjectOnlineTime = new DateTime(2016, 3, 1, 9, 30, 0) });
            var second = AddProject(new ZCProjects { ProjectName = "茶餐厅" });
            // This log's Guid key is set here rather than generated, so it goes through the
            // bool-returning Add instead of AddOutId.
            var log = new TChangeAssetsLog { Id = Guid.NewGuid(), UserId = 7, ChageValue = 50m, AddDate = DateTime.Now };
            using (var repo = new Repo<TChangeAssetsLog>())
            {
                Assert.True(repo.Add(log));
            }

            Assert.True(first.id > 0);
            // On a fresh table the two inserts get consecutive identities.
            Assert.Equal(first.id + 1, second.id);
            using (var repo = new Repo<ZCProjects>())
            {
                var found = repo.Single(m => m.id == first.id);
                Assert.Equal("火锅店", found.ProjectName);
                Assert.Equal(1200.5m, found.ProjectMoney);
                Assert.Equal(new DateTime(2016, 3, 1, 9, 30, 0), found.ProjectOnlineTime);
                // No row has an id past the last insert, so SingleOrDefault gives null rather than
                // throwing.
                Assert.Null(repo.Single(m => m.id == second.id + 1));
            }
            using (var repo = new Repo<TChangeAssetsLog>())
            {
                Assert.Equal(50m, repo.Single(m => m.Id == log.Id).ChageValue);
            }
        }

        [Fact]
        public void PagedQueries_CountEveryMatch_AndReturnTheSecondPageInTheirOrder()
        {
            int[] amounts = { 3, 1, 5, 2, 4 };
            int[] days = { 2, 5, 1, 4, 3 };
            decimal[] money = { 10, 50, 30, 20, 40 };
            var ids = new List<int>();
            for (int i = 0; i < 5; i++)
            {
                ids.Add(AddProject(new ZCProjects { UserId = 7, ProjectAmount = amounts[i], AddTime = new DateTime(2016, 5, days[i]), ProjectMoney = money[i] }).id);
            }
            // This project belongs to another user, so every filter below drops it. Each count
            // stays 5, and its money of 99 never reaches a page.
            AddProject(new ZCProjects { UserId = 8, ProjectAmount = 0, AddTime = new DateTime(2016, 5, 9), ProjectMoney = 99 });

            using (var repo = new Repo<ZCProjects>())
            {
                int count;
                // Descending by id: 5th, 4th | 3rd, 2nd | 1st.
                Assert.Equal(new[] { ids[2], ids[1] }, repo.Page(m => m.UserId == 7, m => m.id, out count).Select(m => m.id));
                Assert.Equal(5, count);
                // Ascending by the int? key.
                Assert.Equal(new int?[] { 3, 4 }, repo.PageByInt(m => m.UserId == 7, m => m.ProjectAmount, out count).Select(m => m.ProjectAmount));
                Assert.Equal(5, count);
                // Descending by date and by money.
                Assert.Equal(new int?[] { 3, 2 }, repo.PageByDate(m => m.UserId == 7, m => m.AddTime, out count).Select(m => (int?)m.AddTime.Value.Day));
                // The money runs 50, 40 | 30, 20 | 10 in descending order.
                Assert.Equal(new decimal?[] { 30, 20 }, repo.PageByDecimal(m => m.UserId == 7, m => m.ProjectMoney, out count).Select(m => m.ProjectMoney));
                Assert.Equal(5, count);
            }
        }
    }
}
