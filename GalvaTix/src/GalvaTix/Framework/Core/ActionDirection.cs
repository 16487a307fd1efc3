namespace GalvaTix.Framework.Core
{
    /// <summary>
    /// 消息处理方向
    /// </summary>
    public enum ActionDirection
    {
        /// <summary>
        /// 正向(接收并解码)
        /// </summary>
        Forward,

        /// <summary>
        /// 反向(编码并发送)
        /// </summary>
        Backward,

        /// <summary>
        /// 尾部(同Backward)
        /// </summary>
        Tail = Backward
    }
}
