namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// 交互服务标记接口：实现者可注册到InteractionServiceContainer，供各应用程序域中的插件获取
    /// </summary>
    public interface IInteractionService
    {
    }
}
