/*
 * UI plug-in storage whose AddPlugIn override discards every plug-in it receives.
 */
using System;

namespace GalvaTix.PlugInFramework.Core
{
    class UIPlugInStorage:PlugInStorage<IUIPlugIn>
    {
        public override void AddPlugIn(String domainName,IUIPlugIn plugIn)
        {
        }
    }
}
