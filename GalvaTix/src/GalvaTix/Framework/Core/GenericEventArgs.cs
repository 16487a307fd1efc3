/*
 * Event argument classes carrying one or two typed values, set once in the constructor and
 * read-only afterwards. They are marked serializable, which works only when the carried values are
 * serializable too.
 */
using System;

namespace GalvaTix.Framework.Core
{
    /// <summary>
    /// 携带一个数据的事件参数
    /// </summary>
    [Serializable]
    public class GenericEventArgs<T> : EventArgs
    {
        public GenericEventArgs(T data)
        {
            Data = data;
        }

        /// <summary>
        /// 数据
        /// </summary>
        public T Data { get; private set; }
    }

    /// <summary>
    /// 携带两个数据的事件参数
    /// </summary>
    [Serializable]
    public class GenericEventArgs<T1, T2> : EventArgs
    {
        public GenericEventArgs(T1 data1, T2 data2)
        {
            Data1 = data1;
            Data2 = data2;
        }

        /// <summary>
        /// 数据1
        /// </summary>
        public T1 Data1 { get; private set; }

        /// <summary>
        /// 数据2
        /// </summary>
        public T2 Data2 { get; private set; }
    }
}
