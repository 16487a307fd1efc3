using System;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 消息处理器接口。
    /// </summary>
    public interface IHandler : IDisposable
    {
        /// <summary>
        /// 会话创建时，触发该事件。
        /// </summary>
        /// <param name="session">调用该过滤器<see cref="IoSession"/>对象。</param>
        void OnSessionOpened(IoSession session);

        /// <summary>
        /// 会话关闭时，触发该事件。
        /// </summary>
        /// <param name="session">调用该过滤器<see cref="IoSession"/>对象。</param>
        void OnSessionClosed(IoSession session);

        /// <summary>
        /// 接收消息时，触发该事件。
        /// </summary>
        /// <param name="session">调用该过滤器<see cref="IoSession"/>对象。</param>
        /// <param name="message">接收的消息。</param>
        void OnMessageReceived(IoSession session, Object message);

        /// <summary>
        /// 发送消息时，触发该事件。
        /// </summary>
        /// <param name="session">调用该过滤器<see cref="IoSession"/>对象。</param>
        /// <param name="message">发送的消息。</param>
        void OnMessageSent(IoSession session, Object message);

        /// <summary>
        /// 处理异常时，触发该事件。
        /// </summary>
        /// <param name="session">调用该过滤器<see cref="IoSession"/>对象。</param>
        /// <param name="exception">发送过程中出现的异常。</param>
        void OnExceptionCaught(IoSession session ,Exception exception);
    }
}
