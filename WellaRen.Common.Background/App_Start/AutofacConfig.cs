using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using Autofac;
using Autofac.Core.Lifetime;
using WellaRen.Common.Test;

namespace WellaRen.Common.Background
{
    /// <summary>
    /// 依赖注入：Autofac 容器登记 WellaRen.Common.Application 的服务与 WellaRen.Common.Repository 的仓储（实现 IDependency 的类，按其接口，每个请求一份），
    /// 以及本站控制器；MVC 通过 AutofacDependencyResolver 从当前请求的生命周期范围取得它们。
    /// </summary>
    public class AutofacConfig
    {
        public static IContainer BuildContainer()
        {
            ContainerBuilder builder = new ContainerBuilder();
            Assembly[] assemblies =
            {
                typeof(Application.ZCProjects.ZCProjectsService).Assembly,
                typeof(Repository.AwardRespository).Assembly
            };
            builder.RegisterAssemblyTypes(assemblies)
                .Where(t => typeof(IDependency).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract)
                .AsImplementedInterfaces()
                .InstancePerRequest();
            builder.RegisterAssemblyTypes(typeof(AutofacConfig).Assembly)
                .Where(t => typeof(IController).IsAssignableFrom(t) && !t.IsAbstract)
                .AsSelf()
                .InstancePerDependency();
            return builder.Build();
        }

        public static void Register()
        {
            DependencyResolver.SetResolver(new AutofacDependencyResolver(BuildContainer()));
        }
    }

    /// <summary>
    /// MVC 的 IDependencyResolver：在 HttpContext.Items 中为每个请求开一个 Autofac 生命周期范围，
    /// 请求结束时（EndRequest）释放，仓储持有的 ZCEntities 随之释放。
    /// </summary>
    public class AutofacDependencyResolver : IDependencyResolver
    {
        private static readonly object ScopeKey = typeof(AutofacDependencyResolver);
        private readonly ILifetimeScope _container;

        public AutofacDependencyResolver(ILifetimeScope container)
        {
            _container = container;
        }

        /// <summary>
        /// 当前请求的生命周期范围（不在请求中时为一个独立的新范围）
        /// </summary>
        public ILifetimeScope RequestLifetimeScope
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context == null)
                {
                    return _container.BeginLifetimeScope(MatchingScopeLifetimeTags.RequestLifetimeScopeTag);
                }
                ILifetimeScope scope = context.Items[ScopeKey] as ILifetimeScope;
                if (scope == null)
                {
                    scope = _container.BeginLifetimeScope(MatchingScopeLifetimeTags.RequestLifetimeScopeTag);
                    context.Items[ScopeKey] = scope;
                }
                return scope;
            }
        }

        public object GetService(Type serviceType)
        {
            return RequestLifetimeScope.ResolveOptional(serviceType);
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            Type enumerableType = typeof(IEnumerable<>).MakeGenericType(serviceType);
            return ((IEnumerable<object>)RequestLifetimeScope.Resolve(enumerableType)).ToList();
        }

        /// <summary>
        /// 释放请求的生命周期范围
        /// </summary>
        public static void EndRequest(HttpContext context)
        {
            ILifetimeScope scope = context.Items[ScopeKey] as ILifetimeScope;
            if (scope != null)
            {
                context.Items.Remove(ScopeKey);
                scope.Dispose();
            }
        }
    }
}
