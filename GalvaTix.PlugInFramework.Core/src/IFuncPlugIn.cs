namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 功能模块插件接口
    /// </summary>
    public interface IFuncPlugIn : IPlugIn
    {
    }
}
