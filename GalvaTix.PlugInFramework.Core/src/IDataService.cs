/*
 * Plug-in contract for a service that publishes message objects.
 */
using System;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 数据服务插接口框架
    /// </summary>
    public interface IDataService : IPlugIn
    {
        void PublishData(Object message);
    }
}
