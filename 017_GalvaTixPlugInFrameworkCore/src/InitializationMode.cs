namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// When a module is initialized: OnDemand waits for a request, WhenAvailable starts as soon as
    /// it can.
    /// </summary>
    public enum InitializationMode
    {
        OnDemand,
        WhenAvailable
    }
}
