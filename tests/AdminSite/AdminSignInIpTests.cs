using System.ComponentModel.Composition.Hosting;
using System.Reflection;
using MeltaRo.P2P.Common;
using MeltaRo.P2P.Component;
using MeltaRo.P2P.Core.Services;
using MeltaRo.P2P.Data;
using MeltaRo.P2P.Site.IServices;
using MeltaRo.P2P.Site.Models.Background.Account;
using Tests.Data;
using Xunit;

namespace Tests.AdminSite
{
    /// <summary>
    /// A1 的异地登录检查：IsIpAuth 打开时（站点配置 IsIpAuth，启动时读一次），管理员最近 5 次成功登录多于 3 次、
    /// 其中来自本 IP 的不多于 3 次就拒绝登录。站点的配置在运行中改不得，这里在站点服务上打开它。
    /// </summary>
    [Collection(TestDatabase.Collection)]
    public class AdminSignInIpTests
    {
        [Fact]
        public void SignIn_WithIpAuth_IsRefusedFromAnIpNotSeenBefore_AfterThePasswordCheck()
        {
            TestDatabase.CreateFresh();
            using (var container = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(EFDbContext).Assembly),
                new AssemblyCatalog(typeof(EFUnitOfWorkContext).Assembly),
                new AssemblyCatalog(typeof(IZCSiteService).Assembly))))
            {
                var admins = container.GetExportedValue<IAccountAdminSiteService>();
                admins.AdminAct(new AdminModel { Name = "admin", Password = "000000", StatusNum = 1 });
                FieldInfo ipAuth = typeof(AccountAdminCoreService).GetField("IsIpAuth", BindingFlags.NonPublic | BindingFlags.Static);
                ipAuth.SetValue(null, true);
                try
                {
                    Assert.Equal(OperationResultType.WrongPassword, admins.Login(new LoginModel { Name = "admin", Password = "123456", Ip = "127.0.0.9" }).ResultType);
                    // A new admin signs in, and each success is logged, from the first IP.
                    for (int i = 0; i < 4; i++)
                    {
                        Assert.Equal(OperationResultType.Success, admins.Login(new LoginModel { Name = "admin", Password = "000000", Ip = "127.0.0.8" }).ResultType);
                    }
                    var refused = admins.Login(new LoginModel { Name = "admin", Password = "000000", Ip = "127.0.0.9" });
                    Assert.Equal(OperationResultType.IllegalOperation, refused.ResultType);
                    Assert.Equal("登陆成功|登陆Ip发生变化", refused.Message);
                }
                finally
                {
                    ipAuth.SetValue(null, false);
                }
                Assert.Equal(OperationResultType.Success, admins.Login(new LoginModel { Name = "admin", Password = "000000", Ip = "127.0.0.9" }).ResultType);
            }
        }
    }
}
