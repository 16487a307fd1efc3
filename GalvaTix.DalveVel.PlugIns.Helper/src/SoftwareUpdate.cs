/*
 * Checks a server for a newer program version and launches a separate updater program.
 * CheckUpdateStates queues work on the thread pool. That work builds the check URL from
 * configuration and downloads an XML reply asynchronously. The completion handler reads
 * UPDATEINFO/TS and VERSION and shows its dialogs by invoking the application dispatcher from new
 * STA threads. Confirming the update dialog calls StartUpdate. StartUpdate copies the updater and
 * the libraries it needs into a temp folder and starts it with Base64-encoded arguments.
 * GetCurrentLang fills CurrentLanguage, which StartUpdate encodes, so the check path calls it
 * before any prompt can lead to StartUpdate.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Net;
using System.Xml;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using System.Xml.Linq;
using System.Windows;
using System.Diagnostics;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.PlugInFramework.Core;
using System.Reflection;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.PlugIns.Helper
{
    public class SoftwareUpdate
    {
        /// <summary>
        /// Rewritten on every check with the check URL built from configuration; StartUpdate does
        /// not read it.
        /// </summary>
        public string Url;

        private string _currentLanguage;

        /// <summary>
        /// 当前语言
        /// </summary>
        public string CurrentLanguage { get { return _currentLanguage; } set { _currentLanguage = value; } }

        /// <summary>
        /// 检查更新
        /// </summary>
        /// <param name="isLogin">是否为登录时检测</param>
        public void CheckUpdateStates(bool isLogin)
        {
            // The work item only starts the download and returns; the result is handled later in
            // DownloadDataCompleted.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(s =>{
                var configManager = ConfigFactory.GetConfigManager();
                Url = configManager.GetValue("BaseUrl") + configManager.GetValue("UpdateSoftCheckUrl");
                WebClient webClient = new WebClient();
                webClient.DownloadDataCompleted += (x, y) =>
                {
                    try
                    {
                        // Reading Result on a failed or cancelled download throws, so network
                        // errors land in the catch below and are only logged, with no dialog.
                        var memoryStream = new MemoryStream(y.Result);
                        // DTDs are skipped and no external resources are resolved while parsing
                        // the server reply.
                        XDocument xDocument = XDocument.Load(XmlReader.Create(memoryStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }));
                        // A missing UPDATEINFO, TS or VERSION element makes the following accesses
                        // throw, which is caught and logged.
                        var root = xDocument.Element("UPDATEINFO");

                        //检测成功,没有发生异常
                        if (root.Element("TS").Value == "1")
                        {
                            var version = root.Element("VERSION").Value;
                            memoryStream.Close();
                            //获取当前语言
                            GetCurrentLang();
                            //存在更新
                            if (!(configManager.GetValue("Version").ToString() == version))
                            {
                                // The handler runs off the UI thread, so the dialog is marshalled
                                // to the application dispatcher; Invoke blocks this helper thread
                                // until the dialog closes.
                                var thread = new Thread(() =>
                                {
                                    //后台弹框  
                                    Application.Current.Dispatcher.Invoke(new Action(() =>
                                    {
                                        var result = AlertWindow.ShowDialog((string)Application.Current.Resources.MergedDictionaries[0]["LangKey_View61"], (string)Application.Current.Resources.MergedDictionaries[0]["UpdateSuggest"], MessageBoxButton.OKCancel);

                                        // Only a true result starts the update; false or any other
                                        // result does nothing.
                                        if (result==true)
                                            this.StartUpdate();
                                    }));
                                });
                                thread.SetApartmentState(ApartmentState.STA);
                                // As a background thread it does not keep the process alive if the
                                // application exits while the dialog is pending.
                                thread.IsBackground = true;
                                thread.Start();
                            }
                            //如果不需要更新，进行提示
                            else
                            {
                                // A check made at login stays silent when there is no update; a
                                // manual check publishes UpdateShowEvent with true and shows the
                                // "no update" message.
                                if (!isLogin)
                                {
                                    //软件自动更新，显示我的账户界面
                                    var evenM = EventAggregator.Instance;
                                    var appInitStatusChangedEvent = evenM.GetEvent<UpdateShowEvent>();
                                    appInitStatusChangedEvent.Publish(true);

                                    var thread = new Thread(() =>
                                    {
                                        //后台弹框  
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                           {
                                               AlertWindow.ShowDialog((string)Application.Current.Resources.MergedDictionaries[0]["LangKey_View61"], (string)Application.Current.Resources.MergedDictionaries[0]["NoUpdateSuggest"]);
                                           }));
                                    });
                                    thread.SetApartmentState(ApartmentState.STA);
                                    thread.IsBackground = true;
                                    thread.Start();
                                }
                            }
                        }
                        else
                        {
                            // A TS other than "1" means the server reported a failed check; this
                            // error dialog is shown for login and manual checks alike.
                            var thread = new Thread(() =>
                            {
                                //后台弹框  
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    AlertWindow.ShowDialog((string)Application.Current.Resources.MergedDictionaries[0]["LangKey_View61"], (string)Application.Current.Resources.MergedDictionaries[0]["CheckError"]);
                                }));
                            });
                            thread.SetApartmentState(ApartmentState.STA);
                            thread.IsBackground = true;
                            thread.Start();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the message is logged, at Info level; the user sees nothing.
                        LogHelper.GetSystemLogger().Info(ex.Message);
                    }
                };
                // The URL must be absolute, so the configured BaseUrl has to carry a scheme and
                // host.
                webClient.DownloadDataAsync(new Uri(Url,UriKind.Absolute));
            }));
        }

        /// <summary>
        /// 获取当前语言
        /// </summary>
        private void GetCurrentLang() 
        {
            //加载语言
            var currentLang = string.Empty;
            // The logged-in user's stored language choice takes priority; with no user ID the
            // configured default is used.
            var userID = DataCenter.CreateInstance().GetData("LoginUserID");
            string userName = ObjectExtensions.NotNull(userID) ? userID.ToString() : string.Empty;
            if (StringExtensions.NotNullAndEmpty(userName))
            {
                ICustomSetting customSetting = CustomSettingFactory.GetCustomSettingObj();
                currentLang = customSetting.Load(userName, "CurrentLangSettingKey");
            }

            // The stored setting is expected to be a directory path; an empty value or one that is
            // not an existing directory falls back to LangDirConfigKey combined with DefaultLang.
            if (StringExtensions.IsNullOrEmpty(currentLang) || !Directory.Exists(currentLang))
            {
                var configManager = ConfigFactory.GetConfigManager();
                currentLang = Path.Combine(configManager.GetValue("LangDirConfigKey"), configManager.GetValue("DefaultLang"));
            }
            // Keeps the part after the last backslash, so "a\\b" gives "b"; with no backslash
            // LastIndexOf is -1 and the whole string is kept.
            this.CurrentLanguage = currentLang.Substring(currentLang.LastIndexOf("\\") + 1);
        }
      
        /// <summary>
        /// 开启更新程序
        /// </summary>
        public void StartUpdate()
        {
            string runName = System.Environment.GetCommandLineArgs()[0];//取得程序名
            var runfullName = Path.Combine(Environment.CurrentDirectory, runName);
            //复制更新文件到temp
            var updatePath = Path.Combine(System.Reflection.Assembly.GetEntryAssembly().Location.Substring(0, System.Reflection.Assembly.GetEntryAssembly().Location.LastIndexOf(Path.DirectorySeparatorChar)));
            // The temp "update" folder is reused between runs, and the copies below overwrite any
            // earlier files.
            var tempPath = Path.Combine(Path.GetTempPath(), "update");
            if (!Directory.Exists(tempPath))
                Directory.CreateDirectory(tempPath);
            var destinationFilePath = Path.Combine(tempPath, "DalveVel.SoftUpdate.exe");
            var configFilePath = Path.Combine(tempPath, "DalveVel.SoftUpdate.exe.config");
            var zipDllFilePath = Path.Combine(tempPath, "DotNetZip.dll");
            var toolkitDllFilePath = Path.Combine(tempPath, "TerminalFramework.Toolkit.dll");
            var log4netDllFilePath = Path.Combine(tempPath, "log4net.dll");
            File.Copy(Path.Combine(updatePath, "DalveVel.SoftUpdate.exe"), destinationFilePath, true);
            File.Copy(Path.Combine(updatePath, "DalveVel.SoftUpdate.exe.config"), configFilePath, true);
            File.Copy(Path.Combine(updatePath, "DotNetZip.dll"), zipDllFilePath, true);
            // Files from the PlugIns and Lib subfolders are placed flat beside the updater in the
            // temp folder.
            File.Copy(Path.Combine(updatePath, "PlugIns/TerminalFramework.Toolkit.dll"), toolkitDllFilePath, true);
            File.Copy(Path.Combine(updatePath, "Lib/log4net.dll"), log4netDllFilePath, true);
            // UseShellExecute false starts the copied exe directly rather than through the shell.
            ProcessStartInfo processStartInfo = new ProcessStartInfo(destinationFilePath);
            processStartInfo.UseShellExecute = false;
            // The updater gets BaseUrl followed by UpdateSoftIP (the key the settings window edits), not the check URL.
            var updateUrl = ConfigFactory.GetConfigManager().GetValue("BaseUrl").ToString() + ConfigFactory.GetConfigManager().GetValue("UpdateSoftIP").ToString();
            // Arguments after "UPDATE" are temp folder, install folder, language name and update
            // URL, each UTF-8 then Base64. The Base64 alphabet has no spaces, so paths with spaces
            // stay single arguments. CurrentLanguage must already be set by GetCurrentLang.
            processStartInfo.Arguments = "UPDATE " + Convert.ToBase64String(Encoding.UTF8.GetBytes(tempPath)) + " " + Convert.ToBase64String(Encoding.UTF8.GetBytes(updatePath))+" "+Convert.ToBase64String(Encoding.UTF8.GetBytes(CurrentLanguage))+" "+Convert.ToBase64String(Encoding.UTF8.GetBytes(updateUrl));
            // The updater is started without waiting; this method does not close the running
            // application.
            System.Diagnostics.Process.Start(processStartInfo);
        }
    }
}
