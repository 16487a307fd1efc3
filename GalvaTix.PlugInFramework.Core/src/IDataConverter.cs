/*
 * Plug-in contract that converts a message object and reports its source message type.
 */
using System;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 数据转换插件接口
    /// </summary>
    public interface IDataConverter : IPlugIn
    {
        Object MessageConvert(Object message);

        Type GetSourceMessageType();
    }
}
