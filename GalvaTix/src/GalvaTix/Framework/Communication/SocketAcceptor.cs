/*
 * TCP server that can bind several listeners, each polled by its own thread, and wraps every
 * accepted socket in an IoSession whose Opened and Closed events go to HeadDispatcher. Receives
 * are chained asynchronously: each completed read is appended to the session's ByteBuffer,
 * published through HeadDispatcher, and the next read is posted afterwards. When Timeout is set, a
 * per-session TaskScheduler kept in the session's Attributes is scheduled on accept and again on
 * each read, and calls OnTimeout when it fires. IsAlived is derived from the list of bound
 * listeners, so clearing that list in Dispose ends the listen loops. Buffer sizes and EndianMode
 * are read during Bind and accept, so set them before binding.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GalvaTix.Framework.Core;
using System.Collections.Generic;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 表示提供面向连接的、可靠的字节流传输的服务器。
    /// </summary>
    public class SocketAcceptor : ISocketAcceptor
    {
        /// <summary>
        /// 创建实例对象。
        /// </summary>
        public SocketAcceptor(IProtocolCodec codec, IHandler handler)
        {
            // Created first because HeartBeatInterval reads and writes through this helper, and
            // Bind and Dispose start and stop it.
            _heartBeatHelper = new HeartBeatHelper(this);

            //初始化参数
            SendBufferSize = DEFAULT_BUFFER;
            // DEFAULT_BUFFER is 8196 for both directions; Bind copies these to the listening
            // socket and each accept sizes the session's TempBuffer from ReceiveBufferSize, so
            // changes apply only to later binds and accepts.
            ReceiveBufferSize = DEFAULT_BUFFER;
            // Each accepted session's ByteBuffer copies this value at accept time; changing it
            // later affects only sessions accepted afterwards.
            EndianMode = EndianMode.LittleEndian;
            // 初始化操作
            codec.SocketService = this;
            // The codec is given a back reference to this service before being stored; a null
            // codec throws NullReferenceException on the line above.
            Codec = codec;
            Handler = handler;

            //过滤器链
            FilterChain = new FilterChain();

            //关联的Sessions
            Sessions = new KeyObservableCollection<IoSession>();

            // 初始化分配者
            HeadDispatcher = new ChainDispatcher(this);
            // The tail dispatcher differs from the head only by Direction; all data and session
            // events in this class enter through HeadDispatcher.
            TailDispatcher = new ChainDispatcher(this) { Direction = ActionDirection.Tail };
        }

        #region ISocketService 成员

        /// <summary>
        /// 获取或设置一个值。该值表示消息编码和解码器。
        /// </summary>
        public IProtocolCodec Codec
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置一个值。该值表示消息的业务处理器。
        /// </summary>
        public IHandler Handler
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置一个值。该值表示连接会话集合。
        /// </summary>
        public IList<IoSession> Sessions
        {
            get;
            private set;
        }
        
        /// <summary>
        /// 获取或设置一个值。该值表示过滤器头派发者。
        /// </summary>
        public ChainDispatcher HeadDispatcher
        {
            get;
            private set;
        }

        /// <summary>
        /// 获取或设置一个值。该值表示过滤器尾派发者。
        /// </summary>
        public ChainDispatcher TailDispatcher
        {
            get;
            private set;
        }

        /// <summary>
        /// 获取或设置一个值。该值表示过滤器链。
        /// </summary>
        public FilterChain FilterChain
        {
            get;
            private set;
        }

        /// <summary>
        /// 获取或设置一个值。该值表示发送缓冲区大小。
        /// </summary>
        public int SendBufferSize
        {
            get;
            set;
        }
        
        /// <summary>
        /// 获取或设置一个值。该值表示接收缓冲区大小。
        /// </summary>
        public int ReceiveBufferSize
        {
            get;
            set;
        }
       
        /// <summary>
        /// 获取或设置一个值。该值表示数值表示形式。
        /// </summary>
        public EndianMode EndianMode
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置一个值。该值表示超时时间。
        /// </summary>
        public TimeSpan? Timeout
        {
            get;
            set;
        }
       
        /// <summary>
        /// 获取或设置心跳时间间隔。
        /// </summary>
        public TimeSpan? HeartBeatInterval
        {
            get { return _heartBeatHelper.Interval; }
            set
            {
                // The helper is restarted only when the value actually changes, so assigning the
                // same interval again does nothing; a change starts it even before Bind.
                if (_heartBeatHelper.Interval != value)
                {
                    _heartBeatHelper.Interval = value;
                    _heartBeatHelper.Start();
                }
            }
        }
        #endregion

        #region ISocketAcceptor 成员
        /// <summary>
        /// 绑定网络。
        /// </summary>
        /// <param name="ip">
        /// 要绑定的网络接口 <see cref="System.Net.IPAddress"/>，如果该参数为<see cref="IPAddress.Any"/>表示接收所有的网络接口传入的数据。
        /// </param>
        /// <param name="port">
        /// 要绑定的端口。
        /// </param>
        public void Bind(IPAddress ip, int port)
        {
            TcpListener listener;
            Thread thread;

            try
            {
                listener = new TcpListener(ip, port);
                // Buffer sizes are applied to the listening socket before Start.
                listener.Server.ReceiveBufferSize = ReceiveBufferSize;
                listener.Server.SendBufferSize = SendBufferSize;

                listener.Start();

                // 负责监听那些尝试连接到网络接口和指定端口的传入的客户端。
                thread = new Thread((arg) => { StartSocketListen(arg); });
                // The item is added before the thread starts because StartSocketListen loops only
                // while IsAlived, which is true only when this list is non-empty; on a first Bind
                // the thread could otherwise see an empty list and exit at once.
                _bindedListenerList.Add(new ListenerItem() { Listener = listener, Thread = thread });

                // The listener is handed to the thread as its start argument and cast back in
                // StartSocketListen.
                thread.Start(listener);

                //心跳持续维持
                if (!_heartBeatHelper.IsStarted)
                {
                    // Only the first Bind starts the heartbeat; later binds leave it running.
                    _heartBeatHelper.Start();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 释放空间。
        /// </summary>
        public void Close()
        {
            // Close and Dispose do the same work.
            Dispose();
        }

        #endregion


        #region IDisposable 成员
        /// <summary>
        /// 释放空间。
        /// </summary>
        public void Dispose()
        {
            // A service that was never bound, or was already disposed, skips everything below,
            // including codec, filter and handler disposal.
            if (IsAlived)
            {
                //中止线程
                _bindedListenerList.ForEach(item =>
                {
                    try
                    {
                        // Each stop step has its own empty catch so one failing thread or listener
                        // does not stop the rest from being shut down.
                        item.Thread.Abort();
                    }
                    catch (Exception)
                    { }
                    try
                    {
                        item.Listener.Stop();
                    }
                    catch (Exception)
                    { }
                });
                // Clearing the list makes IsAlived false, which ends any listen loop still running
                // at its next check.
                _bindedListenerList.Clear();

                //释放当前会话
                for (int i = Sessions.Count - 1; i >= 0; i--)
                {
                    // Walks from the end so the index stays valid if closing a session removes it
                    // from Sessions.
                    IoSession session = Sessions[i];
                    session.Close();
                }

                //关闭核心服务。
                Codec.Dispose();
                // Codec, every filter in the chain and then the handler are disposed after all
                // sessions are closed.
                FilterChain.Foreach(node => { node.Value.Dispose(); });
                Handler.Dispose();

                _heartBeatHelper.Stop();
            }
        }

        #endregion

        #region 非公共方法

       
        /// <summary>
        /// 侦听函数。
        /// </summary>
        /// <param name="arg" type="ThreadArg">
        /// <para>侦听线程。</para>
        /// </param>
        private void StartSocketListen(object arg)
        {
            TcpListener listener = (arg as TcpListener);

            // Pending is polled instead of blocking in AcceptSocket, so the loop can notice
            // IsAlived turning false; any exception in one pass is swallowed and the loop
            // continues.
            while (IsAlived)
            {
                try
                {
                    if (listener.Pending())
                    {
                        Socket socket = listener.AcceptSocket();
                        socket.SendTimeout = 1000;

                        socket.SetSocketOption(SocketOptionLevel.Socket,SocketOptionName.SendTimeout,10);
                        socket.SetSocketOption(SocketOptionLevel.Socket,SocketOptionName.ReceiveTimeout,10);
                        // The remote IP and port are stored as a DnsEndPoint built from the
                        // address string.
                        IPEndPoint ipendp = socket.RemoteEndPoint as IPEndPoint;

                        IoSession session = new IoSession()
                        {
                            Service = this
                            ,
                            Buffer = new ByteBuffer() { EndianMode = EndianMode }
                            ,
                            Address = new DnsEndPoint(ipendp.Address.ToString(), ipendp.Port)
                        };

                        // Each read fills at most this many bytes, 8196 with the default setting.
                        session.TempBuffer = new byte[ReceiveBufferSize];
                        session.Param = socket;
                        // Handlers are attached before Open so that opening the session already
                        // runs through the filter chain.
                        session.Opened += (sender, e) => { HeadDispatcher.OnSessionOpened(session); };
                        session.Closed += (sender, e) => { HeadDispatcher.OnSessionClosed(session); };

                        session.Open();

                        try
                        {
                            // The first read is posted, then the timeout is scheduled; a failure
                            // here is reported through the chain without closing the session.
                            socket.BeginReceive(session.TempBuffer, 0, session.TempBuffer.Length, SocketFlags.None, new AsyncCallback(OnReceived), session);
                            BeginSchedule(session);
                        }
                        catch (Exception ex)
                        {
                            HeadDispatcher.OnExceptionCaught(new SocketKernelException(ex.Message, ex), session);
                        }
                    }

                    // The sleep runs after every pass, so a listener accepts at most one
                    // connection per 100 ms; ten queued clients take about a second to be
                    // accepted.
                    Thread.Sleep(100);
                }
                catch (Exception)
                {
                    // swallow the exception.
                }
            }
        }


        /// <summary>
        /// 处理接收请求完成后事件。
        /// </summary>
        private void OnReceived(IAsyncResult arg)
        {
            IoSession session = arg.AsyncState as IoSession;
            Socket socket = session.Param as Socket;

            try
            {
                if (socket.Connected)
                {
                    // EndReceive returns the number of bytes written into TempBuffer by this read.
                    int length = socket.EndReceive(arg);
                    
                    // 收到对方发送的消息,length为0表示断开了与服务器的链接
                    if (length > 0)
                    {
                        // Each non-empty read schedules the session timeout again.
                        BeginSchedule(session);

                        // Copies only the bytes received: a 300-byte read into the 8196-byte
                        // TempBuffer yields a 300-byte array.
                        byte[] temp = session.TempBuffer.Take(length).ToArray();
                        session.Buffer.Append(temp);

                       
                        // The next read is posted only after Publish returns, so one session's
                        // reads are handled one at a time, in order.
                        HeadDispatcher.Publish(session.Buffer, session, "00000");
                        //处理后清空
                        session.Buffer.Truncate();
                        socket.BeginReceive(session.TempBuffer, 0, session.TempBuffer.Length, SocketFlags.None, new AsyncCallback(OnReceived), session);
                    }
                    else
                    {
                        // A zero-length read means the peer closed; throwing routes it to the
                        // catch below, which ends the timeout and reports the error, and no
                        // further read is posted.
                        throw new SocketKernelException("socket closed.");
                    }
                }
                else
                {
                    // Closing raises the session's Closed event, which reaches
                    // HeadDispatcher.OnSessionClosed.
                    session.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including errors from EndReceive or Publish, is wrapped in
                // SocketKernelException; since no new read is posted, this session's receive chain
                // ends here.
                RaiseExceptioin(session, new SocketKernelException("socket error. " + ex.Message, ex));
            }
        }

        private void OnTimeout(IoSession session)
        {
            // The scheduler is stopped before the timeout is reported to the chain.
            EndSchedule(session);
            HeadDispatcher.OnExceptionCaught(new SocketKernelException("Time out."), session);
        }

        private TaskScheduler GetScheduler(IoSession session)
        {
            // Locking on the session makes concurrent callers share one scheduler, created on
            // first use and kept in Attributes under the TaskScheduler type key.
            lock (session)
            {
                TaskScheduler scheduler = session.Attributes[typeof(TaskScheduler)] as TaskScheduler;

                if (scheduler == null)
                {
                    scheduler = new TaskScheduler();
                    session.Attributes[typeof(TaskScheduler)] = scheduler;
                }

                return scheduler;
            }
        }

        private void BeginSchedule(IoSession session)
        {
            TaskScheduler scheduler;

            // With no Timeout nothing is scheduled; a Timeout of 30 seconds schedules OnTimeout
            // after 30000 ms.
            if (Timeout.HasValue)
            {
                scheduler = GetScheduler(session);
                scheduler.Schedule(Timeout.Value.TotalMilliseconds , new Action<IoSession>(OnTimeout), session);
            }
        }

        private void EndSchedule(IoSession session)
        {
            // GetScheduler creates a scheduler on demand, so this also runs when Timeout was never
            // set.
            TaskScheduler scheduler = GetScheduler(session);
            scheduler.Stop();
        }

        private void RaiseExceptioin(IoSession session, Exception ex)
        {
            // The timeout is stopped first so OnTimeout cannot also report for this session
            // afterwards.
            EndSchedule(session);
            HeadDispatcher.OnExceptionCaught(ex, session);
        }

        #endregion

        private HeartBeatHelper _heartBeatHelper;
        private const int DEFAULT_BUFFER = 8196;
        private int bindCount = 0;
        /// <summary>
        /// Listener and thread pairs, one per Bind; the count of this list is what IsAlived
        /// reports.
        /// </summary>
        private List<ListenerItem> _bindedListenerList = new List<ListenerItem>();

        /// <summary>
        /// 获取一个值。 该值表示是否提供服务。
        /// </summary>
        public bool IsAlived
        {
            get { return _bindedListenerList.Count > 0; }
        }

        /// <summary>
        /// Pairs each listener with its polling thread so Dispose can abort the thread and stop the
        /// listener together.
        /// </summary>
        private class ListenerItem
        {
            public TcpListener Listener
            {
                get;
                set;
            }
            public Thread Thread
            {
                get;
                set;
            }
        }
    }
}
