namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// When a module is initialized: OnDemand waits for a request, WhenAvailable starts as soon as
    /// it can. Immediate, Synchronous and Auto are also created while the program starts;
    /// WhenSubscribed is created when it is first asked for; UsingCustomUIInOperateCanvas is a UI
    /// plug-in that its host shows on request in the operate canvas.
    /// </summary>
    public enum InitializationMode
    {
        OnDemand,
        WhenAvailable,
        Immediate,
        Synchronous,
        Auto,
        WhenSubscribed,
        UsingCustomUIInOperateCanvas
    }
}
