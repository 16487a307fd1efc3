using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using GalvaTix.Framework.Core;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// Creates a catalogued plug-in the way the framework does for every plug-in: the processors'
    /// PreProcess, creation by classification, registration in DataCenter, ID and Info, the host
    /// dispatcher for data managers, Init, then every processor's Process.
    /// </summary>
    static class PlugInBuilder
    {
        private static readonly List<IPlugInProcessor> _processors = new List<IPlugInProcessor>();

        // The dispatcher of the thread that runs the Bootstrapper, held as object so that building
        // runs where WPF is absent.
        private static object _hostDispatcher;

        internal static void AddProcessor(IPlugInProcessor processor)
        {
            lock (_processors)
            {
                _processors.Add(processor);
            }
        }

        internal static void SetHostDispatcher(Dispatcher dispatcher)
        {
            _hostDispatcher = dispatcher;
        }

        /// <summary>
        /// Returns null when a processor rejects the plug-in, and in multi-domain mode for data
        /// managers, whose instances the factory registers per related plug-in's domain.
        /// </summary>
        internal static IPlugIn Build(PlugInInfo info)
        {
            IPlugInProcessor[] processors;
            lock (_processors)
            {
                processors = _processors.ToArray();
            }
            if (!processors.All(processor => processor.PreProcess(info)))
                return null;

            bool multiAppDomain = PlugInFactory.UseMultiAppDomain;
            string domainName = multiAppDomain ? info.FullName : AppDomain.CurrentDomain.FriendlyName;
            IPlugIn plugIn;
            switch (info.Classification)
            {
                case PlugInClassification.DataManagerPlugIn:
                    IDataManager existing = DataCenter.Instance.GetDataManager(domainName, info.FullName);
                    if (existing.NotNull())
                        return existing;
                    plugIn = new DataManagerFactory().CreateInstance(info.FullName, domainName);
                    if (multiAppDomain)
                    {
                        foreach (PlugInInfo relaPlugIn in DataCenter.Instance.ModuleCatalog.GetRelaPlugIns(info.FullName))
                        {
                            Initialize(DataCenter.Instance.GetDataManager(relaPlugIn.FullName, info.FullName), info, processors);
                        }
                        return null;
                    }
                    break;
                case PlugInClassification.UIPlugIn:
                    plugIn = new PlugInFactory<IUIPlugIn>().CreateInstance(info.FullName, domainName);
                    break;
                default:
                    plugIn = new PlugInFactory<IPlugIn>().CreateInstance(info.FullName, domainName);
                    break;
            }

            // Registered before Init, so that a plug-in whose Init asks DataCenter for itself finds it.
            DataCenter.Instance.AddPlugIn(domainName, plugIn);
            Initialize(plugIn, info, processors);
            return plugIn;
        }

        private static void Initialize(IPlugIn plugIn, PlugInInfo info, IEnumerable<IPlugInProcessor> processors)
        {
            plugIn.ID = Guid.NewGuid().ToString();
            plugIn.Info = info;
            if (_hostDispatcher.NotNull() && plugIn is IDataManager)
                SetDispatcher((IDataManager)plugIn);
            plugIn.Init();
            foreach (IPlugInProcessor processor in processors)
            {
                processor.Process(plugIn);
            }
        }

        private static void SetDispatcher(IDataManager dataManager)
        {
            if (dataManager.Dispatcher.IsNull())
                dataManager.Dispatcher = (Dispatcher)_hostDispatcher;
        }
    }
}
