/*
 * Holds state shared by the plug-in framework: a locked key/value store, the module catalog, and
 * per-domain stores for the plug-ins that PlugInBuilder creates, split by interface. Instance
 * returns the DataCenter found in the current domain's data and otherwise the static one, so every
 * domain given this object through domain data works on one instance. GetDataManager<T> looks a
 * data manager up by domain and, when it is missing, builds it from the catalog and reads the
 * store again. PublishData passes a message through the first converter that accepts it, then
 * hands it to DataDispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalvaTix.Framework.Core;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 数据中心：全局数据、模块目录，以及框架创建的数据服务、数据转换、数据管理等插件。
    /// 子域通过域数据取得默认域中的同一实例。
    /// </summary>
    public class DataCenter : KeepAliveMarshalByRefObject
    {
        /// <summary>
        /// Fallback used whenever the current domain's data holds no DataCenter under
        /// Resources.DataCenter.
        /// </summary>
        private static readonly DataCenter _instance = new DataCenter();

        /// <summary>
        /// Guarded by locking on the dictionary itself in GetData and SetData.
        /// </summary>
        private readonly Dictionary<String, Object> _data = new Dictionary<String, Object>();

        /// <summary>
        /// Each store groups plug-ins by domain name; AddPlugIn chooses the store by the plug-in's
        /// interface.
        /// </summary>
        private readonly PlugInStorage<IDataService> _dataServices = new PlugInStorage<IDataService>();
        private readonly PlugInStorage<IDataConverter> _dataConverters = new PlugInStorage<IDataConverter>();
        private readonly PlugInStorage<IDataManager> _dataManagers = new PlugInStorage<IDataManager>();
        private readonly PlugInStorage<IUIPlugIn> _uiPlugIns = new UIPlugInStorage();
        private readonly PlugInStorage<IPlugIn> _plugIns = new PlugInStorage<IPlugIn>();

        /// <summary>
        /// Replacing the catalog changes what GetDataManager&lt;T&gt; and PlugInBuilder can find
        /// and build from then on.
        /// </summary>
        private ModuleCatalog _moduleCatalog = new ModuleCatalog();
        public ModuleCatalog ModuleCatalog
        {
            get { return _moduleCatalog; }
            set { _moduleCatalog = value; }
        }

        public static DataCenter Instance
        {
            get
            {
                // "as" yields null both when the key is absent and when the value is not a
                // DataCenter, and either way the static instance is returned.
                DataCenter dataCenter = AppDomain.CurrentDomain.GetData(Resources.DataCenter) as DataCenter;
                return dataCenter ?? _instance;
            }
        }

        public static DataCenter CreateInstance()
        {
            // Creates nothing; it returns the same object as Instance.
            return Instance;
        }

        /// <summary>
        /// 读取全局数据，不存在时返回null
        /// </summary>
        public Object GetData(String key)
        {
            lock (_data)
            {
                Object value;
                // A missing key and a key stored with a null value both give null, so callers
                // cannot tell them apart.
                return _data.TryGetValue(key, out value) ? value : null;
            }
        }

        public void SetData(String key, Object value)
        {
            lock (_data)
            {
                // The indexer overwrites an existing key instead of throwing, so the last value
                // set wins.
                _data[key] = value;
            }
        }

        /// <summary>
        /// 获取某应用程序域中类型为T的数据管理插件。尚未创建而模块目录中有它时，由框架创建。
        /// </summary>
        public T GetDataManager<T>(AppDomain domain) where T : class
        {
            // The lock spans both the lookup and the build, so concurrent calls for a data manager
            // are serialized.
            lock (_dataManagers)
            {
                // Matches by domain FriendlyName, then by T through OfType; when several match,
                // the one stored first wins.
                T dataManager = _dataManagers.GetPlugIns(domain.FriendlyName).OfType<T>().FirstOrDefault();
                if (dataManager.IsNull())
                {
                    // The catalog is searched by T's own FullName, so the build path applies only
                    // when T is the catalogued plug-in type.
                    PlugInInfo info = this.ModuleCatalog.GetPlugInInfo(typeof(T).FullName);
                    if (info.NotNull() && info.Classification == PlugInClassification.DataManagerPlugIn)
                    {
                        // Build's return value is ignored and the store is read again, because
                        // Build may register instances without returning them.
                        PlugInBuilder.Build(info);
                        dataManager = _dataManagers.GetPlugIns(domain.FriendlyName).OfType<T>().FirstOrDefault();
                    }
                }
                // Null when the type is neither stored nor catalogued as a data manager.
                return dataManager;
            }
        }

        /// <summary>
        /// 获取类型为T的数据服务插件，没有时返回null
        /// </summary>
        public T GetDataService<T>() where T : class
        {
            // Searches every domain without locking and returns the first instance assignable to
            // T.
            return _dataServices.GetAllPlugIns().OfType<T>().FirstOrDefault();
        }

        public void AddDataManager(String domainName, IDataManager dataManager)
        {
            _dataManagers.AddPlugIn(domainName, dataManager);
        }

        public void AddDataService(String domainName, IDataService dataService)
        {
            _dataServices.AddPlugIn(domainName, dataService);
        }

        public void AddDataConverter(String domainName, IDataConverter dataConverter)
        {
            _dataConverters.AddPlugIn(domainName, dataConverter);
        }

        /// <summary>
        /// 数据服务发布数据：交给源类型相符的第一个数据转换插件转换，再经数据分发器交给订阅该类型的数据管理插件
        /// </summary>
        public void PublishData(Object message)
        {
            // IsInstanceOfType also accepts subclasses, so a message derived from a converter's
            // source type uses that converter; converters are tried in store order.
            IDataConverter converter = _dataConverters.GetAllPlugIns()
                .FirstOrDefault(c => c.GetSourceMessageType().IsInstanceOfType(message));
            // With no matching converter the original message is dispatched unchanged.
            DataDispatcher.Instance.PublishData(converter.NotNull() ? converter.MessageConvert(message) : message);
        }

        /// <summary>
        /// 某应用程序域中FullName为fullName的数据管理插件，没有时返回null
        /// </summary>
        internal IDataManager GetDataManager(String domainName, String fullName)
        {
            // Compares the runtime type's FullName within one domain; PlugInBuilder uses this to
            // reuse an existing data manager instead of creating another.
            return _dataManagers.GetPlugIns(domainName).FirstOrDefault(dataManager => dataManager.GetType().FullName == fullName);
        }

        /// <summary>
        /// 按插件接口保存框架创建的插件
        /// </summary>
        internal void AddPlugIn(String domainName, IPlugIn plugIn)
        {
            // The order of checks decides the store: a plug-in that is both IDataManager and
            // IDataService goes only into the data manager store, and anything matching none goes
            // into the general store.
            if (plugIn is IDataManager)
                this.AddDataManager(domainName, (IDataManager)plugIn);
            else if (plugIn is IDataService)
                this.AddDataService(domainName, (IDataService)plugIn);
            else if (plugIn is IDataConverter)
                this.AddDataConverter(domainName, (IDataConverter)plugIn);
            else if (plugIn is IUIPlugIn)
                _uiPlugIns.AddPlugIn(domainName, (IUIPlugIn)plugIn);
            else
                _plugIns.AddPlugIn(domainName, plugIn);
        }
    }
}
