/*
 * Wraps another socket connector, forwarding its settings, sessions and sends, and adds automatic
 * reconnection. Connect stores the address and port and adds a private error filter to the end of
 * the wrapped connector's filter chain. When that filter sees a SocketKernelException on a
 * session, the proxy records the session if auto reconnect is on. It then schedules a call to
 * Connect with the stored address after ReconnectPeriod, raising Reconnecting first and retrying
 * after a failure. When the filter later reports that a recorded session opened, the proxy drops
 * it from the record and raises Reconnected. Connect must run before any reconnect, because the
 * stored address and port come only from it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Net;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Logging;
using TaskScheduler = GalvaTix.Framework.Core.TaskScheduler;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 套接字连接器代理，支持断线自动重连
    /// </summary>
    public class SocketConnectorProxy : ISocketConnector
    {
        /// <summary>
        /// Key in each session's Attributes under which that session's reconnect scheduler is
        /// cached.
        /// </summary>
        private const string ReconnectScheduler = "ReconnectScheduler";
        /// <summary>
        /// 重连事件
        /// </summary>
        public event EventHandler<GenericEventArgs<IoSession>> Reconnecting;

        /// <summary>
        /// 重连完成事件
        /// </summary>
        public event EventHandler<GenericEventArgs<IoSession>> Reconnected;

        /// <summary>
        /// 错误异常过滤器
        /// </summary>
        private ErrorProcessFilter _errorFilter;

        /// <summary>
        /// 需要重连的会话
        /// </summary>
        private List<IoSession> _reconnectingList=new List<IoSession>();

        /// <summary>
        /// ip地址
        /// </summary>
        private IPAddress _ip;

        /// <summary>
        /// 端口号
        /// </summary>
        private int _port;
        /// <summary>
        /// Initializes a new instance of the SocketConnectorProxy class.
        /// </summary>
        public SocketConnectorProxy(ISocketConnector connector)
        {
            // The wrapped connector is required, since every forwarded member below dereferences
            // it.
            Contract.Assert(connector != null, string.Format("{0} require connector not null.", GetType()));
            Connector = connector;
            // Timeout forwards to the wrapped connector, so this overwrites that connector's
            // timeout with 30 seconds.
            Timeout = TimeSpan.FromSeconds(30);
            ReconnectPeriod = TimeSpan.FromSeconds(10);
            IsAutoReconnect = true;
            _errorFilter = new ErrorProcessFilter();
            // The filter only raises these events; it has no effect until HookErrorHandler adds it
            // to the chain during Connect.
            _errorFilter.SessionOpened += OnSessionOpened;
            _errorFilter.SocketDisconnected += OnSocketDisconnected;
        }

        /// <summary>
        /// 是否自动重连
        /// </summary>
        public bool IsAutoReconnect { get; set; }

        public ISocketConnector Connector { get; private set; }

        /// <summary>
        /// 重连周期
        /// </summary>
        public TimeSpan ReconnectPeriod { get; set; }
        #region ISocketConnector成员

        public int SendBufferSize
        {
            get { return Connector.SendBufferSize; }
            set { Connector.SendBufferSize = value; }
        }

        public int ReceiveBufferSize
        {
            get { return Connector.ReceiveBufferSize; }
            set { Connector.ReceiveBufferSize = value; }
        }

        public TimeSpan? Timeout
        {
            get { return Connector.Timeout; }
            set { Connector.Timeout = value; }
        }

        public TimeSpan? HeartBeatInterval
        {
            get { return Connector.HeartBeatInterval; }
            set { Connector.HeartBeatInterval = value; }
        }

        public bool IsAlived
        {
            get { return Connector.IsAlived; }
        }

        public EndianMode EndianMode
        {
            get { return Connector.EndianMode; }
            set { Connector.EndianMode = value; }
        }

        public IProtocolCodec Codec
        {
            get { return Connector.Codec; }
            set { Connector.Codec = value; }
        }

        public FilterChain FilterChain
        {
            get { return Connector.FilterChain; }
        }

        public IHandler Handler
        {
            get { return Connector.Handler; }
            set { Connector.Handler = value; }
        }

        public ChainDispatcher HeadDispatcher
        {
            get { return Connector.HeadDispatcher; }
        }

        public ChainDispatcher TailDispatcher
        {
            get { return Connector.TailDispatcher; }
        }

        public IList<IoSession> Sessions
        {
            get { return Connector.Sessions; }
        }

        /// <summary>
        /// Sends on the first session only, and returns false when the wrapped connector is not
        /// alive or has no session.
        /// </summary>
        public bool Send(object message, string opType)
        {
            if (!IsAlived)
                return false;
            if (Sessions.Count <= 0)
                return false;
            return Send(Sessions[0], message, opType);
        }

        /// <summary>
        /// True only means Write returned without throwing; a null session gives false.
        /// </summary>
        public bool Send(IoSession session, object message, string opType)
        {
            if (session==null)
                return  false;
            session.Write(message, opType);
            return true;
        }

        /// <summary>
        /// The address and port are kept so that scheduled reconnect attempts can call this method
        /// again with them.
        /// </summary>
        public void Connect(IPAddress ip, int port)
        {
           _ip = ip;
            _port = port;
            HookErrorHandler();
            Connector.Connect(ip, port);
        }

        /// <summary>
        /// After closing, stops the reconnect scheduler of each session still in the reconnect
        /// list.
        /// </summary>
        public void Close()
        {
            Connector.Close();
            _reconnectingList.ForEach(session =>
                {
                    GetReconnectScheduler(session).Stop();
                });
        }

        /// <summary>
        /// Stops the schedulers the same way as Close, after disposing the wrapped connector if one
        /// is set.
        /// </summary>
        public void Dispose()
        {
            if (Connector != null)
            {
                Connector.Dispose();
            }
            _reconnectingList.ForEach(session =>
                {
                    GetReconnectScheduler(session).Stop();
                });
        }

        protected void HookErrorHandler()
        {
            // Connect runs on every reconnect attempt, so this check keeps the filter from being
            // added more than once.
            if (!Connector.FilterChain.Contains(_errorFilter))
            {
                Connector.FilterChain.AddLast(_errorFilter);
            }
        }
        #endregion
        #region 重连机制
        /// <summary>
        /// Creates the scheduler lazily and caches it on the session, so repeated reconnects of one
        /// session reuse a single scheduler; locking the session keeps two threads from creating
        /// two of them.
        /// </summary>
        private TaskScheduler GetReconnectScheduler(IoSession session)
        {
            lock(session)
            {
                if(!session.Attributes.ContainsKey(ReconnectScheduler))
                {
                    session.Attributes[ReconnectScheduler]=new TaskScheduler();
                }
                return session.Attributes[ReconnectScheduler] as TaskScheduler;
            }
        }

        /// <summary>
        /// Synchronized locks on this instance, so concurrent session-open notifications check and
        /// remove from the list one at a time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void OnSessionOpened(object sender, GenericEventArgs<IoSession> e)
        {
            // Only sessions put in the list by ReConnect raise Reconnected; a first-time open does
            // nothing here.
            if (_reconnectingList.Contains(e.Data))
            {
                _reconnectingList.Remove(e.Data);
                OnReconnected(e);
            }
        }
        private void OnReconnected(GenericEventArgs<IoSession> e)
        {
            var handler = Reconnected;
            if (handler != null)
                handler(this, e);
        }

        private void OnReconnecting(GenericEventArgs<IoSession> e)
        {
            var handler = Reconnecting;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Data1 is the session the filter saw fail; with auto reconnect off, the disconnect is
        /// ignored.
        /// </summary>
        private void OnSocketDisconnected(object sender, GenericEventArgs<IoSession, Exception> e)
        {
            if(IsAutoReconnect)
            {
                ReConnect(e.Data1);
            }
        }

        /// <summary>
        /// Records the session and hands its scheduler the attempt with ReconnectPeriod in
        /// milliseconds; for example, the default of 10 seconds is passed as 10000.
        /// </summary>
        private void ReConnect(IoSession session)
        {
            _reconnectingList.Add(session);
            var timeMills = ReconnectPeriod.TotalMilliseconds;
            GetReconnectScheduler(session).Schedule(timeMills, new Action(()=>
                {
                    // Checked again when the attempt runs, so turning auto reconnect off during
                    // the wait skips the attempt.
                    if(IsAutoReconnect)
                    {
                        try
                        {
                            OnReconnecting(new GenericEventArgs<IoSession>(session));
                            Connect(_ip, _port);
                        }

                        catch (Exception error)
                        {
                            // A failed attempt is logged, and while auto reconnect stays on,
                            // ReConnect schedules the next attempt after another full period.
                            LogWriter.Write(error,"reconnect failed.", "Log\\ErrorLog\\FrameworkError.xml");
                            if(IsAutoReconnect)
                            {
                                ReConnect(session);
                            }
                        }
                    }
                }));
        }

        #endregion
        #region 错误异常处理过滤器
        /// <summary>
        /// Sits last in the wrapped connector's chain and turns session-open and socket-failure
        /// callbacks into events for the proxy.
        /// </summary>
        private class ErrorProcessFilter : FilterAdapter
        {
            public event EventHandler<GenericEventArgs<IoSession>> SessionOpened;
            public event EventHandler<GenericEventArgs<IoSession, Exception>> SocketDisconnected;

            public override void OnSessionOpened(LinkedListNode<IFilter> nextFilter, IoSession session)
            {
                base.OnSessionOpened(nextFilter, session);
                var handler = SessionOpened;
                if (handler != null)
                    handler(this, new GenericEventArgs<IoSession>(session));
            }

            public override void OnExceptionCaught(Exception exception, LinkedListNode<IFilter> nextFilter, IoSession session)
            {
                base.OnExceptionCaught(exception, nextFilter, session);
                // Only SocketKernelException counts as a disconnect; other exceptions get the base
                // handling and nothing more.
                if (exception is SocketKernelException)
                {
                    var handler = SocketDisconnected;
                    if (handler != null)
                        handler(this, new GenericEventArgs<IoSession, Exception>(session, exception));
                }
            }
        }
        #endregion

    }
}
