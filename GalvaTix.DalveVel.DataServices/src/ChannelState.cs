/*
 * Holds one channel's connected flag and the cancellation source whose token
 * DistributeDataServiceBase uses to stop reconnecting and abort a pending login.
 */
using System.Threading;

namespace GalvaTix.DalveVel.DataServices
{
    /// <summary>
    /// 通道状态
    /// </summary>
    public class ChannelState
    {
        public ChannelState()
        {
            CancellationTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// 通道是否已连接并登录
        /// </summary>
        public bool ISCONNECTED { get; set; }

        /// <summary>
        /// 取消正在进行的连接、登录与重连(关闭交易界面时使用)
        /// </summary>
        public CancellationTokenSource CancellationTokenSource { get; private set; }
    }
}
