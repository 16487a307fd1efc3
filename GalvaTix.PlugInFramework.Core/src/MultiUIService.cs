/*
 * Switches the UI skin by replacing one merged resource dictionary, running the work synchronously
 * on the stored dispatcher. After a successful switch, the skin directory is saved in the custom
 * settings of the logged-in user, if there is one. SetToDefaultUIStyle picks that saved directory,
 * or the configured default skin when none is saved or the directory is missing, and then applies
 * it.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using GalvaTix.Framework.Core;
using System.IO;

namespace GalvaTix.PlugInFramework.Core
{
    public class MultiUIService : KeepAliveMarshalByRefObject, IMultiUIService, IInteractionService
    {
        private ResourceDictionary resource;
        public ResourceDictionary Resource
        {
            get { return resource; }
            set { resource = value; }
        }

        private Dispatcher _dispatcher;
        public Dispatcher Dispatcher
        {
            get { return _dispatcher; }
            set { _dispatcher = value; }
        }

        /// <summary>
        /// Outside the default domain, the dispatcher comes from that domain's data slot. Inside
        /// it, the current thread's dispatcher is used. EnableMultiUI replaces this value
        /// afterwards with the element's dispatcher.
        /// </summary>
        public MultiUIService()
        {
            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
                this.Dispatcher = AppDomain.CurrentDomain.GetData(Resources.Dispatcher) as Dispatcher;
            else
                this.Dispatcher = Dispatcher.CurrentDispatcher;
        }

        public void ChangeUIStyle(string dir, int resourceIndex = 1)
        {
            // With no dispatcher, the call does nothing.
            if (Dispatcher.NotNull())
            {
                Dispatcher.Invoke(() =>
                {
                    try
                    {
                        ResourceDictionary resourceDictionary = ResourceLoader.LoadResource(dir);
                        // Removing and then inserting at the same index keeps the skin's position
                        // in the lookup order. An entry must already exist at resourceIndex.
                        this.Resource.MergedDictionaries.RemoveAt(resourceIndex);
                        this.Resource.MergedDictionaries.Insert(resourceIndex, resourceDictionary);


                        // The skin choice is saved only when a non-empty login user ID is present
                        // in the data center.
                        object loginUserId = DataCenter.CreateInstance().GetData("LoginUserID");
                        String userName = loginUserId.NotNull() ? loginUserId.ToString() : String.Empty;
                        if (userName.NotNullAndEmpty())
                        {
                            ICustomSetting iniCustomSetting = CustomSettingFactory.GetCustomSettingObj();
                            iniCustomSetting.Save(userName, Resources.CurrentSkinSettingKey, dir);
                        }
                    }
                    catch (Exception)
                    {
                        
                    }
                });
            }
        }

        public void SetToDefaultUIStyle(int resourceIndex = 1)
        {
            // The directory resolves in this order: the user's saved skin, then the configured
            // default.
            string dir = String.Empty;
            object loginUserId = DataCenter.CreateInstance().GetData("LoginUserID");
            String userName = loginUserId.NotNull() ? loginUserId.ToString() : String.Empty;
            if (userName.NotNullAndEmpty())
            {
                ICustomSetting iniCustomSetting = CustomSettingFactory.GetCustomSettingObj();
                dir = iniCustomSetting.Load(userName, Resources.CurrentSkinSettingKey);
            }

            // A saved path that is empty or no longer exists falls back to the skin directory
            // joined with the default skin name from config.
            if (dir.IsNullOrEmpty() || !Directory.Exists(dir))
            {
                dir = Path.Combine(ConfigFactory.GetConfigManager()[Resources.SkinDirConfigKey],ConfigFactory.GetConfigManager()[Resources.DefaultSkin]);
            }
            this.ChangeUIStyle(dir, resourceIndex);
        }
    }
}
