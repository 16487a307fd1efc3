/*
 * Marks a class as a functional plug-in that is initialized on demand.
 */
using System;

namespace GalvaTix.PlugInFramework.Core
{
    [AttributeUsage(AttributeTargets.Class)]
    public class FuncPlugInAttribute:PlugInAttribute
    {
        public FuncPlugInAttribute()
        {
            this.Classification = PlugInClassification.FuncPlugIn;
            this.InitializationMode = InitializationMode.OnDemand;
        }
    }
}
