/*
 * A serializable holder for a value that may live in another application domain. IsAlive reports
 * false for null and otherwise makes one cheap call on the value, treating
 * AppDomainUnloadedException as the domain being gone.
 */
using System;

namespace GalvaTix.Framework.Core
{
    /// <summary>
    /// 跨应用程序域的数据(服务)句柄
    /// </summary>
    [Serializable]
    public class CrossDomainData<T>
    {
        public CrossDomainData()
        {
        }

        public CrossDomainData(T realData)
        {
            RealData = realData;
        }

        /// <summary>
        /// 实际数据
        /// </summary>
        public T RealData { get; set; }

        /// <summary>
        /// 数据是否可用(所在域已卸载时不可用)
        /// </summary>
        public bool IsAlive
        {
            get
            {
                if (RealData == null)
                {
                    return false;
                }
                try
                {
                    // The result is discarded; the call only probes reachability, and exceptions
                    // of any other type propagate.
                    RealData.GetHashCode();
                    return true;
                }
                catch (AppDomainUnloadedException)
                {
                    return false;
                }
            }
        }
    }
}
