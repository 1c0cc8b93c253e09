using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Compilation;
using System.Web.Mvc;
using System.Web.Routing;

namespace MeltaRo.P2P.Site.Background
{
    /// <summary>
    /// MEF 控制器工厂：每个请求一个组合容器（站点各程序集的目录），从中取出 [Export] 的控制器，
    /// 其 [Import] 的站点服务、仓储与数据上下文都在本请求内新建；请求结束释放控制器时容器随之释放。
    /// </summary>
    public class MefControllerFactory : DefaultControllerFactory
    {
        /// <summary>
        /// A type object as the key cannot clash with the string keys other code puts in
        /// HttpContext.Items.
        /// </summary>
        private static readonly object ContainerKey = typeof(MefControllerFactory);
        private readonly ComposablePartCatalog _catalog;

        public MefControllerFactory(ComposablePartCatalog catalog)
        {
            _catalog = catalog;
        }

        /// <summary>
        /// 站点的程序集（MeltaRo.P2P.*：本站控制器、站点服务、核心服务、仓储与数据上下文）组成的目录
        /// </summary>
        public static ComposablePartCatalog CreateSiteCatalog()
        {
            // Distinct stops an assembly that is listed twice from adding its parts twice, which
            // would give duplicate exports.
            var assemblies = BuildManager.GetReferencedAssemblies().Cast<Assembly>()
                .Where(a => a.GetName().Name.StartsWith("MeltaRo.P2P", StringComparison.Ordinal))
                .Distinct();
            return new AggregateCatalog(assemblies.Select(a => new AssemblyCatalog(a)));
        }

        protected override IController GetControllerInstance(RequestContext requestContext, Type controllerType)
        {
            if (controllerType == null)
            {
                return base.GetControllerInstance(requestContext, controllerType);
            }
            // The container is stored before the controller is resolved. ReleaseController can
            // then find and dispose it, even for a controller built by the base factory.
            var container = new CompositionContainer(_catalog);
            requestContext.HttpContext.Items[ContainerKey] = container;
            var export = container.GetExports(controllerType, null, null).FirstOrDefault();
            if (export != null)
            {
                return (IController)export.Value;
            }
            IController controller = base.GetControllerInstance(requestContext, controllerType);
            // A controller without [Export] is created by the base factory and still gets its
            // [Import] members from this request's container.
            container.SatisfyImportsOnce(controller);
            return controller;
        }

        public override void ReleaseController(IController controller)
        {
            // The base release runs first. HttpContext.Current is used because no request context
            // is passed here; outside a request, no container is found and nothing is disposed.
            base.ReleaseController(controller);
            var context = HttpContext.Current;
            var container = context == null ? null : context.Items[ContainerKey] as CompositionContainer;
            if (container != null)
            {
                context.Items.Remove(ContainerKey);
                container.Dispose();
            }
        }
    }
}
