/*
 * Runs messages and session events through a socket service's codec, filter chain and handler. In
 * the forward direction a receive buffer is decoded again and again, and each decoded message goes
 * first to the first filter and then to the handler. In the other direction an outgoing object is
 * encoded and written to the socket held in the session. The handler is told of the send, and then
 * the filters are told, starting from the last one. Session open, close and error events follow
 * the same filters-then-handler order, and any failure while publishing goes into the error path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalvaTix.Framework.Core;
using System.Net.Sockets;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 消息链处理者
    /// </summary>
    public class ChainDispatcher
    {
        /// <summary>
        /// 获取绑定的SocketService
        /// </summary>
        public ISocketService Service { get; private set; }

        /// <summary>
        /// 消息传送方向
        /// </summary>
        public ActionDirection Direction { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="service"></param>
        public ChainDispatcher(ISocketService service)
        {
            Service = service;
        }

        /// <summary>
        /// 消息传送
        /// </summary>
        /// <param name="message"></param>
        /// <param name="session"></param>
        public void Publish(object message, IoSession session, string opType)
        {
            try
            {
                if (Direction == ActionDirection.Forward) //往消息过滤所指示的方向进行
                {
                    // The message is taken as a receive buffer. Decode is called until it returns
                    // null, so one buffer holding several messages gets one pass per decoded
                    // message.
                    ByteBuffer buffer = message as ByteBuffer;
                    object msg = Service.Codec.Decode(buffer);
                    while (msg != null)
                    {
                        object body = msg;

                        //过滤消息
                        if (Service.FilterChain.First != null)
                        {
                            // Each filter gets the next node and passes the message on itself. The
                            // handler below gets the same body object, not anything a filter
                            // produces.
                            Service.FilterChain.First.Value.OnMessageReceived(body, Service.FilterChain.First.Next, session);
                        }

                        Service.Handler.OnMessageReceived(session, body);
                        msg = Service.Codec.Decode(buffer);
                    }
                }
                else
                {
                    object body = message;
                    // OnMessageSent fires only after the bytes were handed to the socket. If
                    // encoding or sending throws, the rest is skipped and the catch sends the
                    // exception to OnExceptionCaught.
                    byte[] buf = Service.Codec.Encode(body, opType);
                    SendMessage(session, buf);
                    Service.Handler.OnMessageSent(session, body);

                    if (Service.FilterChain.Last != null)
                    {
                        Service.FilterChain.Last.Value.OnMessageSent(body, Service.FilterChain.Last.Previous, session);
                    }
                }
            }
            catch (Exception ex)
            {
                OnExceptionCaught(ex, session);
            }
        }

        /// <summary>
        /// 使用内联发送数据包
        /// </summary>
        /// <param name="session"></param>
        /// <param name="buffer"></param>
        private static void InternalSendMessage(IoSession session, byte[] buffer)
        {
            object socket = session.Param;
            if (socket is TcpClient)
            {
                NetworkStream networkStream = (socket as TcpClient).GetStream();
                networkStream.Write(buffer, 0, buffer.Length);
            }
            else if (socket is System.Net.Sockets.Socket)
            {
                List<ArraySegment<byte>> buffers = new List<ArraySegment<byte>>();

                buffers.Add(new ArraySegment<byte>(buffer));

                // The event args are disposed in Completed, or at once when SendAsync returns
                // false. In that case the send finished synchronously and Completed is not raised.
                SocketAsyncEventArgs args = new SocketAsyncEventArgs() { BufferList = buffers };
                args.Completed += (sender, arg) => { arg.Dispose(); };
                if (!(socket as System.Net.Sockets.Socket).SendAsync(args))
                {
                    args.Dispose();
                }
            }
            else
            {
                throw new NotSupportedException(string.Format("SocketService Type:{0} is not support. ", socket.GetType()));
            }
        }

        private void SendMessage(IoSession session, byte[] buffer)
        {
            InternalSendMessage(session, buffer);
        }


        internal void OnSessionOpened(IoSession session)
        {
            // A session already in the collection is closed through the stored instance with the
            // same Key before the new session is added. The new session then takes its place.
            if (Service.Sessions.Contains(session))
            {
                IoSession oSession = (Service.Sessions as KeyObservableCollection<IoSession>).GetItem(session.Key);
                if (oSession != null)
                {
                    oSession.Close();
                }
            }
            Service.Sessions.Add(session);
            if (Service.FilterChain.First != null)
            {
                Service.FilterChain.First.Value.OnSessionOpened(Service.FilterChain.First.Next, session);
            }
            Service.Handler.OnSessionOpened(session);
        }

        internal void OnSessionClosed(IoSession session)
        {
            Service.Sessions.Remove(session);
            if (Service.FilterChain.First != null)
            {
                Service.FilterChain.First.Value.OnSessionClosed(Service.FilterChain.First.Next, session);
            }
            Service.Handler.OnSessionClosed(session);
        }

        internal void OnExceptionCaught(Exception exception, IoSession session)
        {
            // Locking on the session serialises error reports for it. Reports for a session that
            // is not alive are ignored.
            lock (session)
            {
                if (session.IsAlived)
                {
                    if (Service.FilterChain.First != null)
                    {
                        Service.FilterChain.First.Value.OnExceptionCaught(exception, Service.FilterChain.First.Next, session);
                    }
                    Service.Handler.OnExceptionCaught(session, exception);

                    //close socket session clear
                    if (session != null && exception is SocketKernelException)
                    {
                        // Only a SocketKernelException closes the session; other exceptions are
                        // reported and the session stays open.
                        session.Close();
                    }
                }
            }
        }
    }
}
