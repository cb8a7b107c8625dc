/*
 * Holds one application-wide Autofac container and resolves presenters, services, data access
 * objects and views from it. The static constructor builds the container through
 * ContainerBuilderFactory from every assembly in the domain and the program folder. The first use
 * of the class therefore triggers loading and registration of those DLLs, and ReCreateContainer
 * replaces the container after more are loaded. The typed getters constrain T to one of four base
 * interfaces and pass straight through to Resolve. The ByName variants resolve a named
 * registration and check that the result is a T.
 */
using System;
using Autofac;
using Autofac.Builder;
using Autofac.Core;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// The signature for work run by the progress dialog: it receives the caller's params array and
    /// returns the value handed back to that caller.
    /// </summary>
    public delegate object ExcuteDelegate(params object[] parms);

    public static class ObjectGetter
    {
        /// <summary>
        /// Replaced as a whole by ReCreateContainer, so singletons resolved afterwards come from
        /// the new container.
        /// </summary>
        private static IContainer container = null;

        static ObjectGetter()
        {
            // If building fails here, the exception escapes the static constructor, and every
            // later use of the type throws TypeInitializationException.
            ReCreateContainer();
        }

        /// <summary>
        /// 重新创建IOC容器，当动态加载了DLL后，可在调用一次该方法使容器生效
        /// </summary>
        public static void ReCreateContainer()
        {
            // Rescans the domain and program folder on each call, so DLLs loaded since the last
            // build are registered; on failure the previous container stays, and the error is
            // logged and rethrown.
            try
            {
                ContainerBuilder builder = ContainerBuilderFactory.GetContainerBuilderFromCurrentDomain();

                container = builder.Build();
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取类型注册信息错误", ex);
                throw ex;
            }
        }

        public static IContainer Container { get { return container; } }

        public static T GetPresenter<T>() where T : IPresenterBase
        {
            // With the singleton default scope, the same instance is normally returned on every
            // call.
            return container.Resolve<T>();
        }
        public static T GetPresenter<T>(params Parameter[] parms) where T : IPresenterBase
        {
            return container.Resolve<T>(parms);
        }

        public static T GetPresenterByName<T>(string serviceName, params Parameter[] parms) where T : IPresenterBase
        {
            // An empty name falls back to resolution by type with the same parameters.
            if (string.IsNullOrEmpty(serviceName))
            {
                return container.Resolve<T>(parms);
            }

            // The named registration may be of any type; a null result, or one that is not a T,
            // becomes an exception naming T and the service name.
            object obj = container.ResolveNamed<object>(serviceName, parms);

            if (obj != null && obj is T)
            {
                return (T)obj;
            }

            throw new Exception("未找到类型" + typeof(T).Name + "的名称为" + serviceName + "的注册服务");
        }
       
        public static T GetPresenterByName<T>(string serviceName) where T : IPresenterBase
        {
            if (string.IsNullOrEmpty(serviceName))
            {
                return container.Resolve<T>();
            }

            object obj = container.ResolveNamed<object>(serviceName);

            if (obj != null && obj is T)
            {
                return (T)obj;
            }

            throw new Exception("未找到类型" + typeof(T).Name + "的名称为" + serviceName + "的注册服务");
        }

        /// <summary>
        /// Same pattern as the presenter getters, constrained to IServiceBase.
        /// </summary>
        public static T GetService<T>() where T : IServiceBase
        {
            return container.Resolve<T>();
        }
        public static T GetService<T>(params Parameter[] parms) where T : IServiceBase
        {
            return container.Resolve<T>(parms);
        }
        public static T GetServiceByName<T>(string serviceName, params Parameter[] parms) where T : IServiceBase
        {
            if (string.IsNullOrEmpty(serviceName))
            {
                return container.Resolve<T>(parms);
            }

            object obj = container.ResolveNamed<object>(serviceName, parms);

            if (obj != null && obj is T)
            {
                return (T)obj;
            }

            throw new Exception("未找到类型" + typeof(T).Name + "的名称为" + serviceName + "的注册服务");
        }
        public static T GetServiceByName<T>(string serviceName)  where T : IServiceBase
        {
            if (string.IsNullOrEmpty(serviceName))
            {
                return container.Resolve<T>();
            }

            object obj = container.ResolveNamed<object>(serviceName);

            if (obj != null && obj is T)
            {
                return (T)obj;
            }

            throw new Exception("未找到类型" + typeof(T).Name + "的名称为" + serviceName + "的注册服务");
        }

        /// <summary>
        /// Same pattern as the presenter getters, constrained to IDaoBase.
        /// </summary>
        public static T GetDao<T>() where T : IDaoBase
        {
            return container.Resolve<T>();
        }
        public static T GetDao<T>(params Parameter[] parms) where T : IDaoBase
        {
            return container.Resolve<T>(parms);
        }
        public static T GetDaoByName<T>(string serviceName, params Parameter[] parms) where T : IDaoBase
        {
            if (string.IsNullOrEmpty(serviceName))
            {
                return container.Resolve<T>(parms);
            }

            object obj = container.ResolveNamed<object>(serviceName, parms);

            if (obj != null && obj is T)
            {
                return (T)obj;
            }

            throw new Exception("未找到类型" + typeof(T).Name + "的名称为" + serviceName + "的注册服务");
        }
        public static T GetDaoByName<T>(string serviceName) where T : IDaoBase
        {
            if (string.IsNullOrEmpty(serviceName))
            {
                return container.Resolve<T>();
            }

            object obj = container.ResolveNamed<object>(serviceName);

            if (obj != null && obj is T)
            {
                return (T)obj;
            }

            throw new Exception("未找到类型" + typeof(T).Name + "的名称为" + serviceName + "的注册服务");
        }

        /// <summary>
        /// Same pattern as the presenter getters, constrained to IViewBase.
        /// </summary>
        public static T GetView<T>() where T : IViewBase
        {
            return container.Resolve<T>();
        }
        public static T GetView<T>(params Parameter[] parms) where T : IViewBase
        {
            return container.Resolve<T>(parms);
        }
        public static T GetViewByName<T>(string serviceName, params Parameter[] parms) where T : IViewBase
        {
            if (string.IsNullOrEmpty(serviceName))
            {
                return container.Resolve<T>(parms);
            }

            object obj = container.ResolveNamed<object>(serviceName, parms);

            if (obj != null && obj is T)
            {
                return (T)obj;
            }

            throw new Exception("未找到类型" + typeof(T).Name + "的名称为" + serviceName + "的注册服务");
        }

        public static T GetViewByName<T>(string serviceName) where T : IViewBase
        {
            if (string.IsNullOrEmpty(serviceName))
            {
                return container.Resolve<T>();
            }

            object obj = container.ResolveNamed<object>(serviceName);

            if (obj != null && obj is T)
            {
                return (T)obj;
            }

            throw new Exception("未找到类型" + typeof(T).Name + "的名称为" + serviceName + "的注册服务");
        }
    }
}
