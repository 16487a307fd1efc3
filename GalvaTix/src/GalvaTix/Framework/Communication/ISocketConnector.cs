using System.Net;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// socket连接接口。
    /// </summary>
    public interface ISocketConnector : ISocketService
    {
        /// <summary>
        /// 连接到远程主机。
        /// </summary>
        /// <param name="ip">远程主机的 <see cref="System.Net.IPAddress"/>。</param>
        /// <param name="port">远程主机的端口号。</param>
        void Connect(IPAddress ip, int port);
    }
}
