/*
 * Creates plug-ins by FullName, either in the current domain through PlugInLoader<T> or, when
 * UseMultiAppDomain is set, inside a named domain with a UI dispatcher thread. In that domain a
 * loader runs through DoCallBack and leaves its result in the domain data under Resources.Result.
 * The domain mode is kept on the non-generic base so one setting applies to every T.
 * IsCreateInNewThread moves creation onto a new thread and blocks until it finishes.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security.Policy;
using System.Threading;
using GalvaTix.Framework.Core;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// Holds the domain mode shared by every PlugInFactory&lt;T&gt;.
    /// </summary>
    public class PlugInFactory
    {
        /// <summary>
        /// Static and unsynchronized; it should be set before plug-ins are built so all builds
        /// agree.
        /// </summary>
        private static bool _useMultiAppDomain;

        /// <summary>
        /// true：每个插件创建在以其FullName命名的应用程序域中；false：全部创建在当前域中
        /// </summary>
        public static bool UseMultiAppDomain
        {
            get { return _useMultiAppDomain; }
            set { _useMultiAppDomain = value; }
        }
    }

    /// <summary>
    /// 按FullName从模块目录创建插件
    /// </summary>
    public class PlugInFactory<T> : PlugInFactory where T : IPlugIn
    {
        private bool _isCreateInNewThread;
        public bool IsCreateInNewThread
        {
            get { return _isCreateInNewThread; }
            set { _isCreateInNewThread = value; }
        }

        /// <summary>
        /// 创建插件；IsCreateInNewThread时在新线程上创建并等待其完成
        /// </summary>
        /// <param name="fullName">插件类型的FullName</param>
        /// <param name="domainName">多应用程序域时插件所在域的名称</param>
        public virtual T CreateInstance(string fullName, string domainName)
        {
            if (!IsCreateInNewThread)
                return this.InternalCreateInstance(fullName, domainName);

            // Written by the worker thread and read after Join, which makes the writes visible to
            // the caller.
            T plugIn = default(T);
            ExceptionDispatchInfo error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    plugIn = this.InternalCreateInstance(fullName, domainName);
                }
                catch (Exception ex)
                {
                    // Capture keeps the original stack so Throw below rethrows the worker's
                    // exception unchanged on the caller's thread.
                    error = ExceptionDispatchInfo.Capture(ex);
                }
            });
            thread.Start();
            // Blocks the caller until creation finishes, so the new thread changes where creation
            // runs, not when control returns.
            thread.Join();
            if (error.NotNull())
                error.Throw();
            return plugIn;
        }

        private T InternalCreateInstance(string fullName, string domainName)
        {
            if (UseMultiAppDomain)
                return this.CreateInAppDomain(fullName, domainName);
            return new PlugInLoader<T>(AppDomain.CurrentDomain).Load(fullName);
        }

        /// <summary>
        /// The plug-in is created on the dispatcher thread of its own domain; UI plug-ins come back
        /// wrapped in UIPlugInProxy.
        /// </summary>
        private T CreateInAppDomain(string fullName, string domainName)
        {
            AppDomain parentDomain = AppDomain.CurrentDomain;
            // Build returns the existing domain for a known name; otherwise it creates one with
            // the parent's evidence and setup and an STA dispatcher thread.
            AppDomain domain = DispatcherAppDomainBuilder.Instance.Build(
                domainName, new Evidence(parentDomain.Evidence), parentDomain.SetupInformation, ThreadOption.UIThread);

            // The cast through object is needed because C# cannot convert UIPlugInDispatcherLoader
            // straight to DispatcherPlugInLoader<T> for an open T.
            DispatcherPlugInLoader<T> loader = typeof(T) == typeof(IUIPlugIn)
                ? (DispatcherPlugInLoader<T>)(object)new UIPlugInDispatcherLoader()
                : new DispatcherPlugInLoader<T>();
            loader.FullName = fullName;
            loader.EnvironmentAppDomain = domain;
            domain.DoCallBack(loader.CreateInstance);
            // The loader leaves the instance in the child domain's data, and it is read back and
            // cast to T here.
            return (T)domain.GetData(Resources.Result);
        }
    }
}
