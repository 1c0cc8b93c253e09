using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Common.Extensions;
using MeltaRo.P2P.Common.MyEnum;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Data;
using MeltaRo.P2P.Data.IServices.Admin;
using MeltaRo.P2P.Data.IServices.User;
using MeltaRo.P2P.Data.Model.Admins;
using Tests.Data;
using Webdiyer.WebControls.Mvc;
using Xunit;

namespace Tests.AdminData
{
    /// <summary>
    /// The admin side's repositories (008 Data) as MEF composes them, on a fresh database made from
    /// db/schema.sql, the same file the member site's ZCEntities uses.
    /// </summary>
    [Collection(TestDatabase.Collection)]
    public class AdminRepositoryTests
    {
        public AdminRepositoryTests()
        {
            TestDatabase.CreateFresh();
        }

        /// <summary>
        /// One composition: its repositories share one unit of work and one context.
        /// </summary>
        private static CompositionContainer Compose()
        {
            return new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(EFDbContext).Assembly),
                new AssemblyCatalog(typeof(EFUnitOfWorkContext).Assembly)));
        }

        private static Admin NewAdmin(string name)
        {
            return new Admin
            {
                Name = name,
                RealName = "管理员" + name,
                Password = EncryptionHelper.StringToMD5("000000"),
                Email = name + "@example.com",
                Mobile = "13800000000",
                Status = AdminStatusEnum.Normal,
            };
        }

        [Fact]
        public void IntKey_InsertGetUpdateDelete_WithTheRolesLink()
        {
            int id;
            using (var container = Compose())
            {
                var roles = container.GetExportedValue<IRoleRepository>();
                var admins = container.GetExportedValue<IAccountRepository>();
                var role = new Role { Name = "财务", AddUser = 1, Sort = 1 };
                Assert.Equal(1, roles.Insert(role));
                var admin = NewAdmin("admin");
                admin.Roles.Add(role);
                Assert.Equal(2, admins.Insert(admin));
                id = admin.Id;
                Assert.True(id > 0);
            }
            using (var container = Compose())
            {
                var admins = container.GetExportedValue<IAccountRepository>();
                var admin = admins.GetByKey(id);
                Assert.Equal(AdminStatusEnum.Normal, admin.Status);
                Assert.Equal("财务", admin.Roles.Single().Name);
                admin.Status = AdminStatusEnum.Disable;
                Assert.Equal(1, admins.Update(admin));
            }
            using (var container = Compose())
            {
                var admins = container.GetExportedValue<IAccountRepository>();
                Assert.Equal(1, admins.Entities.Count(m => m.StatusNum == (int)AdminStatusEnum.Disable));
                Assert.True(admins.Delete(id) > 0);
                Assert.Null(admins.GetByKey(id));
                Assert.Equal(0, admins.Delete(id));
            }
        }

        [Fact]
        public void GuidKey_LogFromOperationInfo_UpdatedAndDeletedByKeys()
        {
            var operation = new OperationInfo { OperationUser = OperationUserType.BackUser, Ip = "127.0.0.1", UserName = "admin", RealName = "管理员", RoleName = "--" };
            var first = operation.ConvertToEntity<OperationLog>();
            first.Category = OperationLogEnum.AddressAdd;
            first.Description = "新增区域地址";
            var second = operation.ConvertToEntity<OperationLog>();
            second.Category = OperationLogEnum.AddressDelete;
            second.Description = "删除区域地址";
            using (var container = Compose())
            {
                var logs = container.GetExportedValue<IOperationLogRepository>();
                Assert.Equal(2, logs.Insert(new List<OperationLog> { first, second }));
            }
            using (var container = Compose())
            {
                var logs = container.GetExportedValue<IOperationLogRepository>();
                var found = logs.GetByKey(first.Id);
                Assert.Equal("admin", found.UserName);
                Assert.Equal(OperationLogEnum.AddressAdd, found.Category);
                // A detached copy of a row the context already tracks updates that row.
                var copy = operation.ConvertToEntity<OperationLog>();
                copy.Id = first.Id;
                copy.CategoryNum = found.CategoryNum;
                copy.AddDate = found.AddDate;
                copy.Description = "改过";
                Assert.Equal(1, logs.Update(copy));
                Assert.Equal("改过", logs.Entities.Where(m => m.Id == first.Id).Select(m => m.Description).Single());
                Assert.Equal(2, logs.Delete(new List<Guid> { first.Id, second.Id }));
                Assert.False(logs.Entities.Any());
            }
        }

        [Fact]
        public void UnsavedChanges_CommitWithTheNextSave_AndAFailedSaveIsRolledBack()
        {
            using (var container = Compose())
            {
                var admins = container.GetExportedValue<IAccountRepository>();
                Assert.Equal(0, admins.Insert(NewAdmin("a1"), false));
                Assert.False(container.GetExportedValue<IUnitOfWork>().IsCommitted);
                Assert.Equal(2, admins.Insert(NewAdmin("a2")));

                // A row the database refuses (its key is taken) fails the save of the shared unit of work.
                var log = new OperationLog { Description = "a3" };
                using (var other = Compose())
                {
                    other.GetExportedValue<IOperationLogRepository>().Insert(log);
                }
                var logs = container.GetExportedValue<IOperationLogRepository>();
                Assert.ThrowsAny<Exception>(() => logs.Insert(new OperationLog { Id = log.Id, Description = "a3" }));
                Assert.True(container.GetExportedValue<IUnitOfWork>().IsCommitted);
                Assert.Equal(1, admins.Insert(NewAdmin("a4")));
                Assert.Equal(1, admins.Delete(m => m.Name == "a1"));
                Assert.Equal(new[] { "a2", "a4" }, admins.Entities.OrderBy(m => m.Id).Select(m => m.Name).ToArray());
            }
        }

        [Fact]
        public void ToPagedList_GivesOnePageAndTheTotal()
        {
            using (var container = Compose())
            {
                var admins = container.GetExportedValue<IAccountRepository>();
                admins.Insert(Enumerable.Range(1, 5).Select(i => NewAdmin("p" + i)).ToList());
                PagedList<Admin> page = admins.Entities.OrderByDescending(m => m.Id).ToPagedList(2, 2);
                Assert.Equal(new[] { "p3", "p2" }, page.Select(m => m.Name).ToArray());
                Assert.Equal(5, page.TotalItemCount);
                Assert.Equal(3, page.TotalPageCount);
                Assert.Equal(new[] { "p1" }, admins.Entities.OrderByDescending(m => m.Id).ToPagedList(3, 2).Select(m => m.Name).ToArray());
                Assert.Equal(new[] { "p5", "p4" }, admins.Entities.OrderByDescending(m => m.Id).ToPagedList(0, 2).Select(m => m.Name).ToArray());
            }
        }

        [Fact]
        public void EveryEntitySet_CanBeQueried()
        {
            using (var context = new EFDbContext())
            {
                foreach (var property in typeof(EFDbContext).GetProperties().Where(p => p.PropertyType.IsGenericType))
                {
                    var set = (IQueryable<object>)property.GetValue(context);
                    Assert.Empty(set.Take(1).ToList());
                }
            }
        }

        [Fact]
        public void MemberAddedByTheMemberSite_IsReadByTheAdminSide()
        {
            var member = new WellaRen.Common.Repository.UsersRespository().UserRegister(new WellaRen.Common.Models.Users
            {
                Name = "member1",
                Password = EncryptionHelper.StringToMD5("123456"),
                Sex = (int)SexEnum.Girl,
                Status = (int)UserStatusEnum.Submitted,
                AvailableMoney = 100.5m,
                AddDate = DateTime.Now,
            });
            using (var container = Compose())
            {
                var users = container.GetExportedValue<IUsersRepository>().GetByKey(member.Id);
                Assert.Equal("member1", users.Name);
                Assert.Equal((int)SexEnum.Girl, users.SexNum);
                Assert.Equal(UserStatusEnum.Submitted, users.Status);
                Assert.Equal(100.5m, users.AvailableMoney);
            }
        }
    }
}
