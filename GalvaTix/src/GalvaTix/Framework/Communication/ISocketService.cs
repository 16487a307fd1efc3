using System;
using System.Collections.Generic;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// socket通讯网络服务接口。
    /// </summary>
    public interface ISocketService : IDisposable
    {
        /// <summary>
        /// 获取一个值。该值表示是否提供服务。
        /// </summary>
        bool IsAlived
        {
            // For the acceptor this is true only while at least one listener is bound.
            get;
        }

        /// <summary>
        /// 获取或设置一个值。该值表示验证响应超时时间。
        /// </summary>
        TimeSpan? Timeout
        {
            // A null Timeout turns off idle timeouts for sessions.
            get;
            set;
        }

        /// <summary>
        /// 获取或设置心跳时间间隔。
        /// </summary>
        TimeSpan? HeartBeatInterval
        {
            // A null HeartBeatInterval is allowed, and setting a new value restarts the heartbeat.
            get;
            set;
        }

        /// <summary>
        /// 获取或设置一个值。该值表示发送缓冲区大小。
        /// </summary>
        int SendBufferSize
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置一个值。该值表示接收缓冲区大小。
        /// </summary>
        int ReceiveBufferSize
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置一个值。该值表示表示多字节编码格式。
        /// </summary>
        EndianMode EndianMode
        {
            // EndianMode is copied into each session's buffer when the session is accepted, so a
            // change affects only sessions accepted afterwards.
            get;
            set;
        }

        /// <summary>
        /// 获取或设置一个值。该值表示消息编码解码器。
        /// </summary>
        IProtocolCodec Codec
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置一个值。该值表示过滤器链。
        /// </summary>
        FilterChain FilterChain
        {
            get;
        }

        /// <summary>
        /// 获取或设置一个值。该值表示消息业务处理者。
        /// </summary>
        IHandler Handler
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置一个值。该值表示过滤器执行时的第一个派发者。
        /// </summary>
        ChainDispatcher HeadDispatcher
        {
            get;
        }

        /// <summary>
        /// 获取或设置一个值。该值表示过滤器执行时的最后一个派发者。
        /// </summary>
        ChainDispatcher TailDispatcher
        {
            get;
        }

        /// <summary>
        /// 获取或设置一个值。该值表示socket通讯会话集合。
        /// </summary>
        IList<IoSession> Sessions
        {
            get;
        }

        /// <summary>
        /// 关闭通讯服务接口。
        /// </summary>
        void Close();
    }
}
