using System;
using System.Windows.Threading;
using GalvaTix.Framework.Core;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 数据管理插件基类：SubscribeData&lt;T&gt;订阅的数据经框架的数据分发器交给DataUpdated&lt;T&gt;；
    /// 设有Dispatcher时在该Dispatcher的线程上调用。
    /// </summary>
    public abstract class DataManagerPlugIn : KeepAliveMarshalByRefObject, IDataManager
    {
        private string _id;
        private PlugInInfo _plugInInfo;

        // Held as object so that the delivery path runs where WPF is absent; only the Dispatcher
        // property and BeginInvokeOnDispatcher touch the WPF type.
        private object _dispatcher;

        /// <summary>
        /// In a child domain the dispatcher comes from domain data set by the host.
        /// </summary>
        protected DataManagerPlugIn()
        {
            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
                _dispatcher = AppDomain.CurrentDomain.GetData(Resources.Dispatcher);
        }

        public virtual void Init()
        {
        }

        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public PlugInInfo Info
        {
            get { return _plugInInfo; }
            set { _plugInInfo = value; }
        }

        public Dispatcher Dispatcher
        {
            get { return _dispatcher as Dispatcher; }
            set { _dispatcher = value; }
        }

        /// <summary>
        /// 订阅T类型的数据
        /// </summary>
        protected void SubscribeData<T>()
        {
            DataDispatcher.Instance.SubscribeData<T>(this.OnDataReceived<T>);
        }

        /// <summary>
        /// 当订阅的数据发生变更时，调用
        /// </summary>
        protected abstract void DataUpdated<TMessage>(TMessage data);

        private void OnDataReceived<T>(T data)
        {
            if (_dispatcher.IsNull())
                this.DataUpdated<T>(data);
            else
                this.BeginInvokeOnDispatcher(new Action<T>(this.DataUpdated<T>), data);
        }

        private void BeginInvokeOnDispatcher(Delegate method, object data)
        {
            ((Dispatcher)_dispatcher).BeginInvoke(method, data);
        }
    }
}
