using System;
using System.Windows;
using System.Windows.Threading;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using System.IO;

namespace GalvaTix.PlugInFramework.Core
{
    /// <summary>
    /// Keeps the language dictionary at merged slot 0, as MultiUIService keeps the skin at slot 1.
    /// </summary>
    public class MultiLangService : KeepAliveMarshalByRefObject, IMultiLangService, IInteractionService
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
        /// In a child domain the dispatcher comes from domain data set by the host; in the default
        /// domain the current thread's dispatcher is used.
        /// </summary>
        public MultiLangService()
        {
            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
                this.Dispatcher = AppDomain.CurrentDomain.GetData(Resources.Dispatcher) as Dispatcher;
            else
                this.Dispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>
        /// Swaps the merged dictionary at resourceIndex for the language loaded from dir, remembers
        /// dir for the logged-in user and publishes CultureChangedEvent with the language's name, which
        /// the dictionary holds under LanguageName (e.g. "简体中文").
        /// </summary>
        public void ChangeLanguage(string dir, int resourceIndex = 0)
        {
            if (Dispatcher.NotNull())
            {
                Dispatcher.Invoke(() =>
                {
                    try
                    {
                        ResourceDictionary resourceDictionary = ResourceLoader.LoadResource(dir);
                        this.Resource.MergedDictionaries.RemoveAt(resourceIndex);
                        this.Resource.MergedDictionaries.Insert(resourceIndex, resourceDictionary);

                        object loginUserId = DataCenter.CreateInstance().GetData("LoginUserID");
                        String userName = loginUserId.NotNull() ? loginUserId.ToString() : String.Empty;
                        if (userName.NotNullAndEmpty())
                        {
                            ICustomSetting iniCustomSetting = CustomSettingFactory.GetCustomSettingObj();
                            iniCustomSetting.Save(userName, Resources.CurrentLangSettingKey, dir);
                        }
                        EventAggregator.Instance.GetEvent<CultureChangedEvent>().Publish(resourceDictionary["LanguageName"] as string);
                    }
                    catch (Exception)
                    {

                    }
                });
            }
        }

        /// <summary>
        /// Uses the user's saved language directory if it still exists, otherwise the configured
        /// language directory combined with the default language name.
        /// </summary>
        public void SetToDefaultLanguage(int resourceIndex = 0)
        {
            string dir = String.Empty;
            object loginUserId = DataCenter.CreateInstance().GetData("LoginUserID");
            String userName = loginUserId.NotNull() ? loginUserId.ToString() : String.Empty;
            if (userName.NotNullAndEmpty())
            {
                ICustomSetting iniCustomSetting = CustomSettingFactory.GetCustomSettingObj();
                dir = iniCustomSetting.Load(userName, Resources.CurrentLangSettingKey);
            }

            if (dir.IsNullOrEmpty() || !Directory.Exists(dir))
            {
                dir = Path.Combine(ConfigFactory.GetConfigManager()[Resources.LangDirConfigKey], ConfigFactory.GetConfigManager()[Resources.DefaultLang]);
            }
            this.ChangeLanguage(dir, resourceIndex);
        }
    }
}
