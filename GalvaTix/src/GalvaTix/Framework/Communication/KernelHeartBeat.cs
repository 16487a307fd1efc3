using System;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// POS与服务器之间内核通讯协议心跳包。
    /// </summary>
    [Serializable]
    public sealed class KernelHeartBeat
    {
        /// <summary>
        /// 创建 <see cref="KernelHeartBeat"/> 实例对象。
        /// </summary>
        public KernelHeartBeat()
        { }
    }
}
