/*
 * Marks a class as a data manager plug-in by presetting the classification checked elsewhere in
 * the framework.
 */
using System;

namespace GalvaTix.PlugInFramework.Core
{
    [AttributeUsage(AttributeTargets.Class)]
    public class DataManagerPlugInAttribute : PlugInAttribute
    {
        public DataManagerPlugInAttribute()
        {
            this.Classification = PlugInClassification.DataManagerPlugIn;
        }
    }
}
