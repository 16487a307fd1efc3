/*
 * Extension methods that attach a language service and a UI-style service to an element's
 * resources. Both only work outside the default app domain. Each method inserts a placeholder
 * merged dictionary at a fixed index, creates the service and binds it to the element's dispatcher
 * and resources. It then registers the service under the current domain's friendly name and
 * applies the default language or style.
 */
using System;
using System.Windows;

namespace GalvaTix.PlugInFramework.Core
{
    public static class FrameworkElementExtensions
    {
        public static IMultiLangService EnableMultiLang(this FrameworkElement element)
        {
            // In the default app domain nothing is set up and null is returned, so callers must
            // handle null.
            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                // Slot 0 is reserved for the language dictionary, which the service later replaces
                // in place.
                element.Resources.MergedDictionaries.Insert(0, new ResourceDictionary());
                
                IMultiLangService multiLangService = new MultiLangService();
                multiLangService.Dispatcher = element.Dispatcher;
                multiLangService.Resource = element.Resources;
                InteractionServiceContainer.Instance.AddInteractionService(AppDomain.CurrentDomain.FriendlyName, multiLangService as IInteractionService);
                multiLangService.SetToDefaultLanguage();
                return multiLangService;
            }

            return null;
        }

        public  static IMultiUIService EnableMultiUI(this FrameworkElement element)
        {
            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                // Slot 1 holds the UI style, matching ChangeUIStyle's default index. Insert(1)
                // needs at least one merged dictionary already present, such as the one
                // EnableMultiLang inserts; otherwise it throws.
                element.Resources.MergedDictionaries.Insert(1, new ResourceDictionary());

                IMultiUIService multiUIService = new MultiUIService();
                multiUIService.Dispatcher = element.Dispatcher;
                multiUIService.Resource = element.Resources;
                InteractionServiceContainer.Instance.AddInteractionService(AppDomain.CurrentDomain.FriendlyName, multiUIService as IInteractionService);

                // Applying the style last means the dispatcher and resources assigned above are in
                // place when the swap runs.
                multiUIService.SetToDefaultUIStyle();
                return multiUIService;
            }

            return null;
        }
    }
}
