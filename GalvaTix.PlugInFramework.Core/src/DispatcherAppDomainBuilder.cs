using System;
using System.Collections.Generic;
using System.Security.Policy;
using System.Threading;
using System.Windows.Threading;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// Creates named application domains, each with its own Dispatcher thread kept in the domain
    /// data Resources.Dispatcher, and hands them this domain's DataCenter, data dispatcher and
    /// interaction service container. A name already built returns the same domain.
    /// </summary>
    public class DispatcherAppDomainBuilder
    {
        private static readonly DispatcherAppDomainBuilder _instance = new DispatcherAppDomainBuilder();

        private readonly Dictionary<String, AppDomain> _domains = new Dictionary<String, AppDomain>();

        public static DispatcherAppDomainBuilder Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// UIThread gives an STA dispatcher thread, BackgroundThread an MTA one, PublisherThread none
        /// (work then runs on the calling thread).
        /// </summary>
        public AppDomain Build(String domainName, Evidence evidence, AppDomainSetup setup, ThreadOption threadOption)
        {
            lock (_domains)
            {
                AppDomain domain;
                if (_domains.TryGetValue(domainName, out domain))
                    return domain;

                domain = AppDomain.CreateDomain(domainName, evidence, setup);
                domain.SetData(Resources.DataCenter, DataCenter.Instance);
                domain.SetData(Resources.DataDispatcher, DataDispatcher.Instance);
                domain.SetData(Resources.InteractionServiceContainer, InteractionServiceContainer.Instance);
                if (threadOption != ThreadOption.PublisherThread)
                    domain.DoCallBack(new DispatcherThreadStarter(threadOption == ThreadOption.UIThread).Start);

                _domains.Add(domainName, domain);
                return domain;
            }
        }

        /// <summary>
        /// Stops the domain's dispatcher, unloads the domain and publishes AppDomainUnloadEvent with
        /// its name.
        /// </summary>
        public void UnLoad(String domainName)
        {
            AppDomain domain;
            lock (_domains)
            {
                if (!_domains.TryGetValue(domainName, out domain))
                    return;
                _domains.Remove(domainName);
            }
            domain.DoCallBack(ShutdownDispatcher);
            AppDomain.Unload(domain);
            EventAggregator.Instance.GetEvent<AppDomainUnloadEvent>().Publish(domainName);
        }

        private static void ShutdownDispatcher()
        {
            Dispatcher dispatcher = AppDomain.CurrentDomain.GetData(Resources.Dispatcher) as Dispatcher;
            if (dispatcher != null)
                dispatcher.InvokeShutdown();
        }

        /// <summary>
        /// Runs inside the new domain: starts the dispatcher thread and waits until its Dispatcher
        /// is stored.
        /// </summary>
        [Serializable]
        private class DispatcherThreadStarter
        {
            private readonly bool _isUIThread;

            public DispatcherThreadStarter(bool isUIThread)
            {
                _isUIThread = isUIThread;
            }

            public void Start()
            {
                using (ManualResetEvent ready = new ManualResetEvent(false))
                {
                    Thread thread = new Thread(() =>
                    {
                        AppDomain.CurrentDomain.SetData(Resources.Dispatcher, Dispatcher.CurrentDispatcher);
                        ready.Set();
                        Dispatcher.Run();
                    });
                    thread.IsBackground = true;
                    thread.SetApartmentState(_isUIThread ? ApartmentState.STA : ApartmentState.MTA);
                    thread.Start();
                    ready.WaitOne();
                }
            }
        }
    }
}
