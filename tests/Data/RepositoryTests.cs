using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using WellaRen.Common.Models;
using WellaRen.Common.RepositoryBase;
using Xunit;

namespace Tests.Data
{
    /// <summary>
    /// 002 Repository&lt;TEntity&gt; over ZCEntities (005) on a fresh database made from db/schema.sql.
    /// </summary>
    [Collection(TestDatabase.Collection)]
    public class RepositoryTests
    {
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
            public List<T> List(Expression<Func<T, bool>> predicate) { return GetList(predicate).ToList(); }
            public int Counted(Expression<Func<T, bool>> predicate) { return Count(predicate); }
            public bool Update(T entity, List<string> modify) { return UpdateEntity(entity, modify); }
            public bool Update(T entity) { return UpdateEntity(entity); }
            public bool Delete(T entity) { return DeleteEntity(entity); }
            public bool Delete(Expression<Func<T, bool>> predicate) { return DeleteEntity(predicate); }
            public List<T> Page(Expression<Func<T, bool>> where, Expression<Func<T, int>> orderBy, out int count) { return GetPageData(where, orderBy, 2, 2, out count).ToList(); }
            public List<T> PageByInt(Expression<Func<T, bool>> where, Expression<Func<T, int?>> orderBy, out int count) { return GetPageDataByIntOrder(where, orderBy, 2, 2, out count).ToList(); }
            public List<T> PageByDate(Expression<Func<T, bool>> where, Expression<Func<T, DateTime?>> orderBy, out int count) { return GetPageDataByDateTimeOrder(where, orderBy, 2, 2, out count).ToList(); }
            public List<T> PageByDecimal(Expression<Func<T, bool>> where, Expression<Func<T, decimal?>> orderBy, out int count) { return GetPageDataByDecimalOrder(where, orderBy, 2, 2, out count).ToList(); }
        }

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
            var log = new TChangeAssetsLog { Id = Guid.NewGuid(), UserId = 7, ChageValue = 50m, AddDate = DateTime.Now };
            using (var repo = new Repo<TChangeAssetsLog>())
            {
                Assert.True(repo.Add(log));
            }

            Assert.True(first.id > 0);
            Assert.Equal(first.id + 1, second.id);
            using (var repo = new Repo<ZCProjects>())
            {
                var found = repo.Single(m => m.id == first.id);
                Assert.Equal("火锅店", found.ProjectName);
                Assert.Equal(1200.5m, found.ProjectMoney);
                Assert.Equal(new DateTime(2016, 3, 1, 9, 30, 0), found.ProjectOnlineTime);
                Assert.Null(repo.Single(m => m.id == second.id + 1));
            }
            using (var repo = new Repo<TChangeAssetsLog>())
            {
                Assert.Equal(50m, repo.Single(m => m.Id == log.Id).ChageValue);
            }
        }

        [Fact]
        public void Update_WritesOnlyTheNamedProperties_OrTheWholeRow()
        {
            var project = AddProject(new ZCProjects { ProjectName = "火锅店", ProjectMoney = 100m, ProjectPreSetMoney = 1000m });

            // As the payment callback does it: a new object with the key and the one changed value.
            using (var repo = new Repo<ZCProjects>())
            {
                Assert.True(repo.Update(new ZCProjects { id = project.id, ProjectMoney = 350m }, new List<string> { "ProjectMoney" }));
            }
            ZCProjects stored;
            using (var repo = new Repo<ZCProjects>())
            {
                stored = repo.Single(m => m.id == project.id);
            }
            Assert.Equal(350m, stored.ProjectMoney);
            Assert.Equal("火锅店", stored.ProjectName);
            Assert.Equal(1000m, stored.ProjectPreSetMoney);

            stored.ProjectName = "茶餐厅";
            stored.ProjectPreSetMoney = null;
            using (var repo = new Repo<ZCProjects>())
            {
                Assert.True(repo.Update(stored));
                var again = repo.Single(m => m.id == project.id);
                Assert.Equal("茶餐厅", again.ProjectName);
                Assert.Null(again.ProjectPreSetMoney);
                Assert.Equal(350m, again.ProjectMoney);
            }
        }

        [Fact]
        public void Delete_RemovesTheGivenRow_OrTheMatchingRows()
        {
            var kept = AddProject(new ZCProjects { ProjectName = "kept", UserId = 1 });
            var single = AddProject(new ZCProjects { ProjectName = "single", UserId = 1 });
            AddProject(new ZCProjects { ProjectName = "a", UserId = 2 });
            AddProject(new ZCProjects { ProjectName = "b", UserId = 2 });

            using (var repo = new Repo<ZCProjects>())
            {
                Assert.True(repo.Delete(new ZCProjects { id = single.id }));
                Assert.True(repo.Delete(m => m.UserId == 2));
                Assert.False(repo.Delete(m => m.UserId == 3));
            }
            using (var repo = new Repo<ZCProjects>())
            {
                Assert.Equal(new[] { kept.id }, repo.List(m => true).Select(m => m.id));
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
                Assert.Equal(new decimal?[] { 30, 20 }, repo.PageByDecimal(m => m.UserId == 7, m => m.ProjectMoney, out count).Select(m => m.ProjectMoney));
                Assert.Equal(5, count);
            }
        }

        [Fact]
        public void DiffDays_MatchesTheCalendarDay_WhateverTheTime()
        {
            var day = new DateTime(2016, 6, 15);
            using (var repo = new Repo<Sales>())
            {
                repo.Add(new Sales { ProjectId = 1, Date = day.AddHours(9) });
                repo.Add(new Sales { ProjectId = 1, Date = day.AddHours(23.5) });
                repo.Add(new Sales { ProjectId = 1, Date = day.AddMinutes(-1) });
                repo.Add(new Sales { ProjectId = 2, Date = day.AddHours(12) });
            }
            using (var repo = new Repo<Sales>())
            {
                // The query SalesRespository makes for a start date alone.
                Assert.Equal(2, repo.Counted(m => DbFunctions.DiffDays(m.Date, day) == 0 && m.ProjectId == 1));
                Assert.Single(repo.List(m => DbFunctions.DiffDays(m.Date, day) == 1 && m.ProjectId == 1));
            }
        }

        [Fact]
        public void Contains_MatchesPartOfAText_AndAListOfKeys()
        {
            var a = AddProject(new ZCProjects { ProjectName = "广州火锅店" });
            var b = AddProject(new ZCProjects { ProjectName = "深圳茶餐厅" });
            var c = AddProject(new ZCProjects { ProjectName = "广州酒楼" });
            string word = "广州";
            var keys = new List<int> { b.id, c.id };
            using (var repo = new Repo<ZCProjects>())
            {
                Assert.Equal(new[] { a.id, c.id }, repo.List(m => m.ProjectName.Contains(word)).Select(m => m.id).OrderBy(id => id));
                Assert.Equal(new[] { b.id, c.id }, repo.List(m => keys.Contains(m.id)).Select(m => m.id).OrderBy(id => id));
            }
        }

        /// <summary>
        /// Writes one row to every entity set of ZCEntities and reads it back, then loads every
        /// navigation property, so a table, column or relationship the mapping gets wrong fails.
        /// </summary>
        [Fact]
        public void EveryEntitySet_AndEveryRelationship_IsMapped()
        {
            var sets = typeof(ZCEntities).GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>))
                .Select(p => p.PropertyType.GetGenericArguments()[0]).ToList();
            using (var db = new ZCEntities())
            {
                foreach (var type in sets)
                {
                    object entity = Activator.CreateInstance(type);
                    var key = type.GetProperty("Id");
                    if (key != null && key.PropertyType == typeof(Guid))
                    {
                        key.SetValue(entity, Guid.NewGuid());
                    }
                    db.Set(type).Add(entity);
                }
                db.Set<C__MigrationHistory>().Local.Single().MigrationId = "201601010000000_Initial";
                var role = db.Set<Role>().Local.Single();
                role.Admins.Add(db.Set<Admins>().Local.Single());
                role.Module.Add(db.Set<Module>().Local.Single());
                role.Operation.Add(db.Set<Operation>().Local.Single());
                db.SaveChanges();
            }
            using (var db = new ZCEntities())
            {
                foreach (var type in sets)
                {
                    db.Set(type).Load();
                    Assert.True(db.Set(type).Local.Count == 1, type.Name);
                    foreach (var navigation in type.GetProperties().Where(p => p.GetGetMethod().IsVirtual))
                    {
                        db.Set(type).Include(navigation.Name).Load();
                    }
                }
                var role = db.Role.Single();
                Assert.Single(role.Admins);
                Assert.Single(role.Module);
                Assert.Single(role.Operation);
            }
        }
    }
}
