/*
 * A TCP client connection that joins a codec, filter chain and handler through ChainDispatcher.
 * Connect opens a TcpClient and wraps it in a session whose Opened and Closed events go to the
 * head dispatcher; opening also starts heartbeats. It then begins an asynchronous read loop.
 * Received bytes gather in the session buffer and are published for decoding once the stream has
 * nothing more waiting. When Timeout is set, each session has its own scheduler: each received
 * chunk schedules the timeout again, and a timeout is reported as an error. Read errors, timeouts
 * and Dispose all stop that scheduler.
 */
using System;
using System.Net.Sockets;
using GalvaTix.Framework.Core;
using System.Net;
using System.Collections.Generic;
using System.Linq;
using GalvaTix.Framework.Core.Logging;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// Socket通讯的实现
    /// </summary>
    public class SocketConnector : ISocketConnector, ISocketService, IDisposable
    {
        /// <summary>
        /// 心跳处理类
        /// </summary>
        private HeartBeatHelper _heartBeatHelper;

        /// <summary>
        /// 编解码
        /// </summary>
        public IProtocolCodec Codec { get; set; }

        /// <summary>
        /// 连接处理者
        /// </summary>
        public IHandler Handler { get; set; }

        /// <summary>
        /// 连接集合
        /// </summary>
        public IList<IoSession> Sessions { get; private set; }

        /// <summary>
        /// 消息传播的第一个过滤器
        /// </summary>
        public ChainDispatcher HeadDispatcher { get; private set; }

        /// <summary>
        /// 消息传播的最后一个过滤器
        /// </summary>
        public ChainDispatcher TailDispatcher { get; private set; }

        /// <summary>
        /// 消息过滤器链
        /// </summary>
        public FilterChain FilterChain { get; private set; }

        /// <summary>
        /// 发送的缓冲区大小
        /// </summary>
        public int SendBufferSize { get; set; }

        /// <summary>
        /// 接收的缓冲区大小
        /// </summary>
        public int ReceiveBufferSize { get; set; }

        /// <summary>
        /// 指示是否已连接
        /// </summary>
        public bool IsAlived
        {
            // Connected means at least one session is registered. Opening a session adds it to
            // Sessions, and closing removes it, through ChainDispatcher.
            get { return Sessions.Count > 0; }
        }

        /// <summary>
        /// 获取或设置字节序方式
        /// </summary>
        public EndianMode EndianMode { get; set; }

        /// <summary>
        /// 获取或设置超时时间
        /// </summary>
        public TimeSpan? Timeout { get; set; }

        /// <summary>
        /// 获取或设置心跳间隔时间
        /// </summary>
        public TimeSpan? HeartBeatInterval
        {
            get { return _heartBeatHelper.Interval; }
            set
            {
                // Only a changed value restarts heartbeats. Assigning null stops them, since Start
                // stops first and schedules nothing without an interval.
                if (_heartBeatHelper.Interval != value)
                {
                    _heartBeatHelper.Interval = value;
                    _heartBeatHelper.Start();
                }
            }
        }

        public SocketConnector(IProtocolCodec codec, IHandler handler)
        {
            _heartBeatHelper = new HeartBeatHelper(this);
            this.SendBufferSize = 8196;
            this.ReceiveBufferSize = 8196;
            this.EndianMode = EndianMode.LittleEndian;

            codec.SocketService = this;
            this.Codec = codec;
            this.Handler = handler;
            this.FilterChain = new FilterChain();
            this.Sessions = new KeyObservableCollection<IoSession>();

            // The head dispatcher keeps the default Direction and carries received data and
            // session events. The tail dispatcher is set to Backward, the sending path.
            this.HeadDispatcher = new ChainDispatcher(this);
            this.TailDispatcher = new ChainDispatcher(this) { Direction = ActionDirection.Backward };
        }

        public void Connect(IPAddress ip, int port)
        {
            try
            {
                TcpClient client = new TcpClient();
                client.SendBufferSize = this.SendBufferSize;
                client.ReceiveBufferSize = this.ReceiveBufferSize;
                client.Connect(ip, port);

                IoSession session = new IoSession()
                {
                    Service = this,
                    Buffer = new ByteBuffer { EndianMode = this.EndianMode },
                    Address = new DnsEndPoint(ip.ToString(), port)
                };

                session.Opened += (sender, e) =>
                {
                    if (!this._heartBeatHelper.IsStarted)
                    {
                        this._heartBeatHelper.Start();
                    }

                    HeadDispatcher.OnSessionOpened(session);
                };

                session.Closed += (sender, e) =>
                {
                    HeadDispatcher.OnSessionClosed(session);
                };

                // The read begins before Open raises the Opened event. The same TempBuffer of
                // ReceiveBufferSize bytes (8196 by default) is reused for every read.
                session.TempBuffer = new byte[this.ReceiveBufferSize];
                session.Param = client;
                client.GetStream().BeginRead(session.TempBuffer, 0, session.TempBuffer.Length, OnReceivedData, session);
                session.Open();
                BeginSchedule(session);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void OnReceivedData(IAsyncResult asyncResult)
        {
            IoSession session = (IoSession)asyncResult.AsyncState;
            try
            {
                NetworkStream stream = (session.Param as TcpClient).GetStream();

                // A zero-length read means the peer closed the connection. It becomes a
                // SocketKernelException, so the error path closes the session.
                int length = stream.EndRead(asyncResult);
                if (length > 0)
                {
                    BeginSchedule(session);
                    session.Buffer.Append(session.TempBuffer.Take(length).ToArray());
                    // Bytes pile up until the stream reports nothing waiting, and then the whole
                    // buffer is decoded at once. For example, with 8196-byte reads, 20000 bytes
                    // arriving together can take reads of 8196, 8196 and 3608 before one Publish.
                    if (!stream.DataAvailable)
                    {
                        HeadDispatcher.Publish(session.Buffer, session, "00000");
                        session.Buffer.Truncate(); //message(s) has consumpted.
                    }
                }
                else
                {
                    throw new SocketKernelException("socket closed.");
                }
                
                // The next read is queued only while the client is still connected; otherwise the
                // loop ends here.
                if ((session.Param as TcpClient).Connected)
                {
                    stream.BeginRead(session.TempBuffer, 0, session.TempBuffer.Length, OnReceivedData, session);
                }
            }
            catch (Exception ex)
            {
              // Every failure, including the zero-length close, is wrapped in a
              // SocketKernelException. OnExceptionCaught therefore closes the session once the
              // timeout is stopped.
              RaiseExceptioin(session, new SocketKernelException( "socket error. " + ex.Message, ex));
            }
        }

        #region Dispose
        public void Dispose()
        {
            // Counting down keeps the indices valid if closing a session removes it from Sessions,
            // as the Closed handler set in Connect does.
            for (int i = this.Sessions.Count - 1; i >= 0; i--)
            {
                IoSession session = this.Sessions[i];
                EndSchedule(session);
                session.Close();
            }
            this.Codec.Dispose();
            this.FilterChain.Foreach(node => node.Value.Dispose());
            this.Handler.Dispose();
            _heartBeatHelper.Stop();
        }

        public void Close()
        {
            Dispose();
        }
        #endregion

        #region Private methods

        void OnTimeout(IoSession session)
        {
            EndSchedule(session);
            HeadDispatcher.OnExceptionCaught(new SocketKernelException("Time out."), session);
        }

        private TaskScheduler GetScheduler(IoSession session)
        {
            TaskScheduler scheduler;
            lock (session)
            {
                // Each session gets one scheduler on first use, stored in its Attributes under the
                // TaskScheduler type. The lock makes concurrent callers share a single instance.
                scheduler = session.Attributes[typeof(TaskScheduler)] as TaskScheduler;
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
            if (Timeout.HasValue)
            {
                GetScheduler(session).Schedule(Timeout.Value.TotalMilliseconds, new Action<IoSession>(OnTimeout), session);
            }
        }

        private void EndSchedule(IoSession session)
        {
            TaskScheduler scheduler = GetScheduler(session);
            scheduler.Stop();
        }

        private void RaiseExceptioin(IoSession session, Exception ex)
        {
            EndSchedule(session);
            HeadDispatcher.OnExceptionCaught(ex, session);
        }
        #endregion
    }
}
