namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 发起方数据管理插件基类，与DataManagerPlugIn相同。
    /// </summary>
    public abstract class InitiatorDataManagerPlugIn : DataManagerPlugIn
    {
    }
}
