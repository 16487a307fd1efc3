/*
 * Attribute for plug-in classes that presets Classification to UIPlugIn, so the classes it marks
 * need not set it themselves.
 */
using System;

namespace GalvaTix.PlugInFramework.Core
{
    [AttributeUsage(AttributeTargets.Class)]
    public class UIPlugInAttribute : PlugInAttribute
    {
        public UIPlugInAttribute()
        {
            this.Classification = PlugInClassification.UIPlugIn;
        }
    }
}
