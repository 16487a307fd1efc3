/*
 * Holds the state of one connection: the owning service, receive buffers, remote address,
 * underlying Socket or TcpClient, and free-form attributes. Its identity is the remote address
 * alone, so two sessions with equal Address are equal and hash alike. Open marks the session alive
 * and raises Opened. Close clears the alive flag once, tears down the connection while ignoring
 * errors, then raises Closed. Write hands a message to the service's tail dispatcher, which
 * encodes and sends it.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using GalvaTix.Framework.Core;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 通讯会话。会话以远程地址为键，键相同的会话视为同一会话(重连后的会话等于断开前的会话)。
    /// </summary>
    public class IoSession : IKeyable
    {
        /// <summary>
        /// Guards the check-and-clear of IsAlived in Close, so that only one of several concurrent
        /// Close calls proceeds.
        /// </summary>
        private readonly object syncRoot = new object();

        public IoSession()
        {
            Attributes = new Hashtable();
        }

        /// <summary>
        /// 所属通讯服务。
        /// </summary>
        public ISocketService Service { get; set; }

        /// <summary>
        /// 接收数据缓冲区。
        /// </summary>
        public ByteBuffer Buffer { get; set; }

        /// <summary>
        /// 远程地址。
        /// </summary>
        public DnsEndPoint Address { get; set; }

        /// <summary>
        /// 底层连接(服务端为Socket，客户端为TcpClient)。
        /// </summary>
        public object Param { get; set; }

        /// <summary>
        /// 单次接收的临时缓冲区。
        /// </summary>
        public byte[] TempBuffer { get; set; }

        /// <summary>
        /// 会话属性(不存在的键返回null)。
        /// </summary>
        public Hashtable Attributes { get; private set; }

        /// <summary>
        /// 会话键(远程地址)。
        /// </summary>
        public object Key
        {
            // DnsEndPoint overrides Equals, so a reconnected session with the same host and port
            // matches the old one.
            get { return Address; }
        }

        /// <summary>
        /// 会话是否打开。
        /// </summary>
        public bool IsAlived { get; private set; }

        /// <summary>
        /// 打开事件。
        /// </summary>
        public event EventHandler Opened;

        /// <summary>
        /// 关闭事件。
        /// </summary>
        public event EventHandler Closed;

        /// <summary>
        /// 打开会话。
        /// </summary>
        public void Open()
        {
            // Open takes no lock and checks no state, so calling it twice raises Opened twice.
            IsAlived = true;
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot cause a null call.
            EventHandler handler = Opened;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 关闭会话及底层连接，Closed只引发一次。
        /// </summary>
        public void Close()
        {
            lock (syncRoot)
            {
                // Returns both before any Open and after the first Close, so teardown and Closed
                // run at most once per Open.
                if (!IsAlived)
                {
                    return;
                }
                IsAlived = false;
            }
            // Errors from shutting down or closing are swallowed, so Closed is still raised.
            try
            {
                if (Param is Socket)
                {
                    Socket socket = (Socket)Param;
                    // Shutdown is called only on a connected socket, because Shutdown throws on
                    // one that is not connected.
                    if (socket.Connected)
                    {
                        socket.Shutdown(SocketShutdown.Both);
                    }
                    socket.Close();
                }
                else if (Param is TcpClient)
                {
                    ((TcpClient)Param).Close();
                }
            }
            catch (Exception)
            {
            }
            // Raised outside the lock, so handlers may call back into the session.
            EventHandler handler = Closed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 发送消息(经尾派发者编码并发送)。
        /// </summary>
        public void Write(object message, string opType)
        {
            // Service must be set before Write is called; a null Service throws
            // NullReferenceException here.
            Service.TailDispatcher.Publish(message, this, opType);
        }

        public override bool Equals(object obj)
        {
            IoSession other = obj as IoSession;
            // Two sessions whose Address is null compare equal, since Equals(null, null) is true.
            return other != null && Equals(Key, other.Key);
        }

        public override int GetHashCode()
        {
            // A null key hashes to 0, which keeps GetHashCode consistent with Equals.
            return Key == null ? 0 : Key.GetHashCode();
        }
    }
}
