using System;

namespace GalvaTix.Framework.Communication
{
    /// <summary>
    /// 内核通讯协议标识。
    /// </summary>
    [Flags]
    internal enum CompositeFlag : byte
    {
        /// <summary>
        /// 消息内容为空。
        /// </summary>
        Empty = 0,
        /// <summary>
        /// 第一条消息。
        /// </summary>
        First = 1,
        /// <summary>
        /// 第二条消息。
        /// </summary>
        Second = 2
        ,/// <summary>
        /// 压缩底层消息。
        /// </summary>
        Compressed = 4,
    }
}
