using System;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 权限实体基类
    /// </summary>
    [Serializable]
    public class Entity
    {
    }
}
