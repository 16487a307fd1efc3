/*
 * Exception type for a broken or unusable communication link, with constructors for a message
 * alone or a message with an inner exception.
 */
using System;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 通讯链路异常(连接已断开或不可用)。
    /// </summary>
    public class SocketKernelException : Exception
    {
        public SocketKernelException(string message)
            : base(message)
        {
        }

        public SocketKernelException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
