using System.Net;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// socket服务端接口。
    /// </summary>
    public interface ISocketAcceptor : ISocketService
    {
        /// <summary>
        /// 绑定网络。
        /// </summary>
        /// <param name="ip">
        /// 要绑定的网络接口 <see cref="System.Net.IPAddress"/>，如果该参数为<see cref="IPAddress.Any"/>表示接收所有的网络接口传入的数据。
        /// </param>
        /// <param name="port">
        /// 要绑定的端口。
        /// </param>
        void Bind(IPAddress ip, int port);
    }
}
