/*
 * Downloads an update package and unpacks it over the install directory, showing each stage in
 * bound panels. The two-argument constructor merges the language dictionary and calls Update,
 * which downloads UpdateUrl into ZipName from a pool thread. Progress and errors are marshalled to
 * the dispatcher, and a successful download sets IsDownloadCompleted. Pressing OK kills the main
 * program, and then, on another pool thread, ExtractFile checks every entry path before
 * extracting. Exit and cancel go through DeleteUpdateZipFile, which deletes the package only when
 * both completion flags are true; the exit button then starts the main program if needed and opens
 * update.ini.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows;
using System.IO;
using System.Windows.Controls;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Text;
using System.Windows.Input;
using System.Threading;
using Ionic.Zip;
using GalvaTix.DalveVel.SoftUpdate.Logging;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using GalvaTix.DalveVel.SoftUpdate.Properties;

namespace GalvaTix.DalveVel.SoftUpdate
{
    /// <summary>
    /// Interaction logic for UpdateWindow.xaml
    /// </summary>
    public partial class UpdateWindow : Window,INotifyPropertyChanged
    {
        //更新url
        public string UpdateUrl;

        //当前运行exe名
        public string callExeName;

        /// <summary>
        /// Full path of the main program's executable, filled in by GetMainExeStart just before it
        /// is launched.
        /// </summary>
        public string appDir;

        /// <summary>
        /// 交易主程序名，通过app.config配置文件获取
        /// </summary>
        public string appName;

        /// <summary>
        /// 主程序
        /// </summary>
        public string MainProcess;

        /// <summary>
        /// 当前目录
        /// </summary>
        public string CurrentDirectory;

        /// <summary>
        /// Relative package file name from appSettings. The download writes this file and
        /// ExtractFile reads it, both resolved against the process's current directory, which App
        /// sets to the install directory.
        /// </summary>
        public string ZipName;

        /// <summary>
        /// 解压缩是否完成
        /// </summary>
        public bool IsExtractCompleted;
        /// <summary>
        /// Backing fields for the five panel Visibility properties; the constructor and each
        /// *PanelShow method leave one of them Visible and the rest Collapsed.
        /// </summary>
        private Visibility downloadPanelVisibility;
        private Visibility extrafilePanelVisibility;
        private Visibility downloadCompletePanelVisibility;
        private long totalBytesToReceive;

        /// <summary>
        /// Package size in KB as set by the progress handler. The setter raises PropertyChanged
        /// only on a real change, so bound text refreshes without redundant notifications.
        /// </summary>
        public long TotalBytesToReceive
        {
            get { return totalBytesToReceive; }
            set
            {
                if (value != totalBytesToReceive)
                {
                    totalBytesToReceive = value;
                    OnPropertyChanged("TotalBytesToReceive");
                }
            }
        }
        private long bytesReceived;

        public long BytesReceived
        {
            get { return bytesReceived; }
            set
            {
                if (value != bytesReceived)
                {
                    bytesReceived = value;
                    OnPropertyChanged("BytesReceived");
                }
            }
        }

        /// <summary>
        /// 临时文件名
        /// </summary>
        public string tempFile = "~tmp.zip";

        /// <summary>
        /// 当前是否下载完成，默认为false
        /// </summary>
        public bool IsDownloadCompleted;

        /// <summary>
        /// 负责下载的线程
        /// </summary>
        private BackgroundWorker worker;

        private Visibility completePanelVisibility;

        private Visibility extrafileFailedPanelVisibility;

        /// <summary>
        /// Like the other panel properties, this notifies bindings only when the value changes; the
        /// bindings see it once DataContext is set on Loaded.
        /// </summary>
        public Visibility DownloadPanelVisibility
        {
            get { return downloadPanelVisibility; }
            set
            {
                if (value != downloadPanelVisibility)
                {
                    downloadPanelVisibility = value;
                    OnPropertyChanged("DownloadPanelVisibility");
                }
            }
        }
        public Visibility ExtrafilePanelVisibility
        {
            get { return extrafilePanelVisibility; }
            set
            {
                if (value != extrafilePanelVisibility)
                {
                    extrafilePanelVisibility = value;
                    OnPropertyChanged("ExtrafilePanelVisibility");
                }
            }
        }
        public Visibility DownloadCompletePanelVisibility
        {
            get { return downloadCompletePanelVisibility; }
            set
            {
                if (value != downloadCompletePanelVisibility)
                {
                    downloadCompletePanelVisibility = value;
                    OnPropertyChanged("DownloadCompletePanelVisibility");
                }
            }
        }
        public Visibility CompletePanelVisibility
        {
            get { return completePanelVisibility; }
            set
            {
                if (value != completePanelVisibility)
                {
                    completePanelVisibility = value;
                    OnPropertyChanged("CompletePanelVisibility");
                }
            }
        }
        public Visibility ExtrafileFailedPanelVisibility
        {
            get { return extrafileFailedPanelVisibility; }
            set
            {
                if (value != extrafileFailedPanelVisibility)
                {
                    extrafileFailedPanelVisibility = value;
                    OnPropertyChanged("ExtrafileFailedPanelVisibility");
                }
            }
        }

        /// <summary>
        /// Entry point used by App. The language argument is a path segment, so for example "en"
        /// loads en/Language.xaml. Inserting at index 0 matters because DeleteUpdateZipFile reads
        /// its messages from MergedDictionaries[0]. Update runs here, so the download starts before
        /// the window is shown.
        /// </summary>
        public UpdateWindow(string language, string updateUrl)
            : this()
        {
            ResourceDictionary rd = new ResourceDictionary() { Source = new Uri(string.Format("{0}/Language.xaml", language), UriKind.RelativeOrAbsolute) };
            Application.Current.Resources.MergedDictionaries.Insert(0, rd);
            this.UpdateUrl = updateUrl;
            Update();
        }

        public UpdateWindow()
        {
            try
            {
                InitializeComponent();

                // MainProcess is a process name without extension (GetMainExeStart appends
                // ".exe"), and ZipName is the package file name; a missing key leaves the field
                // null.
                MainProcess = System.Configuration.ConfigurationManager.AppSettings["MainProcess"];
                // Snapshot of the install directory App switched to before constructing this
                // window; DeleteUpdateZipFile and ClearTmpFiles build their paths from it.
                CurrentDirectory = Environment.CurrentDirectory;
                ZipName = System.Configuration.ConfigurationManager.AppSettings["ZipName"];

                // Starting state: only the download panel is visible.
                DownloadPanelVisibility = Visibility.Visible;
                ExtrafilePanelVisibility = Visibility.Collapsed;
                CompletePanelVisibility = Visibility.Collapsed;
                downloadCompletePanelVisibility = Visibility.Collapsed;
                ExtrafileFailedPanelVisibility = Visibility.Collapsed;

                this.Loaded += (s, e) =>
                {
                    this.DataContext = this;//注意该语句必须在InitializeComponent方法执行 之后执行
                };
            }
            catch (Exception ex)
            {
                // A failure here is shown but not rethrown, so construction completes and the
                // two-argument constructor still goes on to Update.
                AlertWindow.ShowDialog("", ex.Message);
            }
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Update();
        }
        /// <summary>
        /// 退出并启动交易主程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            this.ExitWithMainprocessStart();
        }

        /// <summary>
        /// Starts the download without blocking the UI thread. A pool thread creates a WebClient
        /// and calls DownloadFileAsync, whose events arrive later; progress updates and error
        /// alerts are marshalled to the dispatcher.
        /// </summary>
        private void Update()
        {
            // This is set true up front so that cancelling during the download is judged only on
            // IsDownloadCompleted; ExtractFile clears it while extraction runs.
            IsExtractCompleted = true;
            this.ExtractInfo.Text = "";
            try
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(s1 =>
                {
                    string currentDirectory = this.CurrentDirectory;
                    string url = this.UpdateUrl;

                    WebClient client = new WebClient();

                    client.DownloadProgressChanged += client_DownloadProgressChanged;
                    client.DownloadFileCompleted += new AsyncCompletedEventHandler((s2, e1) =>
                    {
                        // A null Error is taken as success: the flag lets DeleteUpdateZipFile
                        // remove the package, and the download-complete panel is shown.
                        if (e1.Error == null)
                        {
                            try
                            {
                                IsDownloadCompleted = true;
                                LogFactory.GetUpdateLogger().Info("已下载更新");
                                DownloadCompletedPanelShow();
                            }
                            catch (IOException ioex)
                            {
                                Application.Current.Dispatcher.Invoke(
                                new Action(() =>
                                {
                                    LogFactory.GetUpdateLogger().Error("下载更新出错");
                                    AlertWindow.ShowDialog("", ioex.Message);
                                }));
                            }
                            catch (Exception ex)
                            {
                                Application.Current.Dispatcher.Invoke(
                                new Action(() =>
                                {
                                    AlertWindow.ShowDialog("", ex.Message);
                                }));
                            }
                        }
                        else
                        {
                            // On a download error, the user is told through the localized Tip and
                            // DownloadFailed strings, and the window closes.
                            Application.Current.Dispatcher.Invoke(
                                new Action(() =>
                                {
                                    AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), Application.Current.Resources["DownloadFailed"].ToString(),MessageBoxButton.OK);
                                    this.Close();
                                }));
                        }
                    });
                    // UriKind.Absolute requires a full URL. ZipName is relative, so the package is
                    // saved into the current directory.
                    client.DownloadFileAsync(new Uri(url,UriKind.Absolute), ZipName);
                }));
            }
            catch (WebException)
            {
            }
            catch (Exception)
            {
                Application.Current.Dispatcher.Invoke(
                       new Action(() =>
                       {
                           AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), Application.Current.Resources["DownloadFailed"].ToString(), MessageBoxButton.OK);
                           this.Close();
                       }));
            }
        }

        #region 更新函数

        private void DeleteSoftwareFiles()
        {
            DirectoryInfo dictionary = new DirectoryInfo(CurrentDirectory);
            FileInfo[] files = dictionary.GetFiles();
            foreach (var file in files)
            {
                if (file.Name.ToLower() != this.ZipName.ToLower() && file.Name != "Ionic.Zip.dll")
                {
                    try
                    {
                        file.Delete();
                    }
                    catch (Exception ex)
                    {
                        AlertWindow.ShowDialog("", ex.Message);
                    }
                }
            }
            DirectoryInfo[] dir = dictionary.GetDirectories();
            foreach (var file in dir)
            {
                try
                {
                    file.Delete(true);
                }
                catch (Exception ex)
                {
                    AlertWindow.ShowDialog("", ex.Message);
                }
            }
        }

        /// <summary>
        /// Extracting state: only the extraction panel is visible.
        /// </summary>
        private void ExtraPanelShow()
        {
            DownloadPanelVisibility = Visibility.Collapsed;
            ExtrafilePanelVisibility = Visibility.Visible;
            CompletePanelVisibility = Visibility.Collapsed;
            DownloadCompletePanelVisibility = Visibility.Collapsed;
            ExtrafileFailedPanelVisibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Failure state after an exception during extraction: only the failure panel is visible.
        /// </summary>
        private void ExtraFailedPanelShow()
        {
            DownloadCompletePanelVisibility = Visibility.Collapsed;
            DownloadPanelVisibility = Visibility.Collapsed;
            ExtrafilePanelVisibility = Visibility.Collapsed;
            CompletePanelVisibility = Visibility.Collapsed;
            ExtrafileFailedPanelVisibility = Visibility.Visible;
        }
        /// <summary>
        /// Finished state after a successful extraction, showing the completed panel.
        /// </summary>
        private void CompletedPanelShow()
        {
            CompletePanelVisibility = Visibility.Visible;
            DownloadPanelVisibility = Visibility.Collapsed;
            downloadCompletePanelVisibility = Visibility.Collapsed;
            ExtrafilePanelVisibility = Visibility.Collapsed;
            ExtrafileFailedPanelVisibility = Visibility.Collapsed;
        }
        /// <summary>
        /// State after a successful download, with the download-complete panel visible.
        /// </summary>
        private void DownloadCompletedPanelShow()
        {
            CompletePanelVisibility = Visibility.Collapsed;
            DownloadPanelVisibility = Visibility.Collapsed;
            DownloadCompletePanelVisibility = Visibility.Visible;
            ExtrafilePanelVisibility = Visibility.Collapsed;
            ExtrafileFailedPanelVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// zip文件
        /// </summary>
        /// <param name="files">文件</param>
        /// <param name="dinfo">目录</param>
        private void ZipFile(FileInfo[] files, DirectoryInfo dinfo)
        {
            DeleteTempFile();
            using (ZipFile zip = new ZipFile("~tmp.zip", System.Text.Encoding.Default))
            {
                foreach (FileInfo file in files)
                {
                    if (file.Name.ToLower() != ZipName.ToLower())
                    {
                        zip.AddFile(file.Name);
                    }
                }

                DirectoryInfo[] directories = dinfo.GetDirectories();
                foreach (DirectoryInfo dir in directories)
                {
                    zip.AddDirectory(dir.FullName, dir.Name);
                }

                zip.Save();
            }
        }

        /// <summary>
        /// 解压缩
        /// </summary>
        private void ExtractFile(string ZipName)
        {
            // Leftover *.tmp and *.PendingOverwrite files are removed first. IsExtractCompleted
            // stays false until every entry has been written, so exit and cancel refuse to delete
            // the package partway through.
            ClearTmpFiles();
            IsExtractCompleted = false;
            // Entry names are decoded as GB2312; names stored in another encoding would map to
            // wrong paths.
            using (ZipFile zip = new ZipFile(ZipName, System.Text.Encoding.GetEncoding("GB2312")))
            {
                string extractDir = Environment.CurrentDirectory;
                // Every entry is checked before any is extracted, so one bad path aborts the
                // update with InvalidDataException, which btnOk_Click turns into the failure
                // panel.
                foreach (var entry in zip.Entries)
                {
                    if (!IsInsideDirectory(extractDir, entry.FileName))
                    {
                        throw new InvalidDataException("更新包中的文件路径无效: " + entry.FileName);
                    }
                }

                Action extractAction = null;
                foreach (var singleFile in zip.Entries)
                {
                    // The parameterless Extract writes relative to the current directory, the same
                    // directory the check above used, and replaces existing files without
                    // prompting.
                    singleFile.Extract(ExtractExistingFileAction.OverwriteSilently);
                    // Only the display update is queued to the UI thread. Each call overwrites
                    // ExtractInfo, so the panel shows the latest entry name rather than a list.
                    this.Dispatcher.BeginInvoke(extractAction = new Action(() =>
                    {
                        string fileName = singleFile.FileName;
                        // Long names keep their first 20 and last 30 characters: a 70-character
                        // name has characters 20 to 39 replaced by "...", giving 53 characters.
                        if (fileName.Length > 50)
                        {
                            fileName = fileName.Replace(fileName.Substring(20, fileName.Length - 50), "...");
                        }
                        this.ExtractInfo.Text = string.Format("{0}\r\n", fileName);
                    }));
                }
                IsExtractCompleted = true;
            }
            LogFactory.GetUpdateLogger().Info("更新解压完成");
        }

        private static bool IsInsideDirectory(string baseDir, string entryName)
        {
            string root = Path.GetFullPath(baseDir);
            // Appending the separator stops a sibling with the same prefix from passing: with root
            // C:\app\, the path C:\app2\x.dll fails the prefix test.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            // GetFullPath collapses .. segments, so ../x.dll resolves above the root and is
            // rejected. A rooted entry name makes Combine ignore the root, and it is likewise
            // rejected unless it already points inside. The comparison ignores case, as Windows
            // paths do.
            string target = Path.GetFullPath(Path.Combine(root, entryName.Replace('/', Path.DirectorySeparatorChar)));
            return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Deletes *.tmp and *.PendingOverwrite files in CurrentDirectory and all its
        /// subdirectories. A failing delete, such as a locked file, stops the remaining deletions;
        /// the error is shown and logged but not thrown, so callers carry on.
        /// </summary>
        private void ClearTmpFiles()
        {
            try
            {
                DirectoryInfo dictionary = new DirectoryInfo(CurrentDirectory);
                //删除目录下的*.tmp文件和*.PendingOverwrite文件
                dictionary.GetFiles("*.tmp", SearchOption.AllDirectories).ToList().ForEach(x => x.Delete());
                dictionary.GetFiles("*.PendingOverwrite", SearchOption.AllDirectories).ToList().ForEach(x => x.Delete());
                LogFactory.GetUpdateLogger().Info("删除更新临时文件");
            }
            catch (Exception ex)
            {
                AlertWindow.ShowDialog("", ex.Message);
                LogFactory.GetUpdateLogger().Error("删除更新临时文件出错");
            }
        }

        #endregion

        /// <summary>
        /// 关闭软件
        /// </summary>
        private void KillMainProcess()
        {
            // MainProcess is matched as a process name without .exe. Every matching instance is
            // killed, and finding none is not an error.
            System.Diagnostics.Process[] processs = System.Diagnostics.Process.GetProcessesByName(MainProcess);

            foreach (var item in processs)
            {
                item.Kill();
            }
            LogFactory.GetUpdateLogger().Info("结束fmts进程");
        }
        /// <summary>
        /// The update is posted to the UI dispatcher, which owns the bound properties and the
        /// progress bar. Sizes become KB by integer division: 1,536,000 bytes gives 1500, and an
        /// unknown length of -1 gives 0.
        /// </summary>
        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(
                 new Action(() =>
                 {
                     this.TotalBytesToReceive = e.TotalBytesToReceive / 1024;
                     this.BytesReceived = e.BytesReceived / 1024;
                     this.progress.Value = e.ProgressPercentage;
                 }));
        }

        private void ChangeProgress(DownloadProgressChangedEventArgs e)
        {
            this.progress.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// 取消更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // If the download or extraction hasn't finished, DeleteUpdateZipFile only warns and
            // the window stays open; the log line is written either way.
            this.Exit();
            LogFactory.GetUpdateLogger().Info("用户取消更新");
        }

        /// <summary>
        /// 取消更新并删除下载的更新文件
        /// </summary>
        private void Exit()
        {
            // Cancel only tries to remove the package; unlike ExitWithMainprocessStart, it never
            // launches the main program.
            this.DeleteUpdateZipFile();
        }

        /// <summary>
        /// 退出并启动交易主程序
        /// </summary>
        private void ExitWithMainprocessStart()
        {
            // This runs even when DeleteUpdateZipFile refused to delete, so the main program may
            // be started while the package is still present.
            this.DeleteUpdateZipFile();
            this.GetMainExeStart();
        }

        /// <summary>
        /// 启动交易主程序
        /// </summary>
        private void GetMainExeStart()
        {
            // The main program is launched only when no process of that name is running; in both
            // cases update.ini is opened and the window closed.
            System.Diagnostics.Process[] processs = System.Diagnostics.Process.GetProcessesByName(this.MainProcess);

            if (processs.Count() == 0)
            {
                // 启动交易主程序
                appDir = Path.Combine(Environment.CurrentDirectory, MainProcess + ".exe");

                // With UseShellExecute false, the exe is started directly by full path, and the
                // new process inherits this process's current directory.
                System.Diagnostics.Process.Start(new ProcessStartInfo(appDir)
                {
                    UseShellExecute = false
                });
            }

            //显示更新提示日志
            GetUpdateInfo();
            this.Close();
        }

        /// <summary>
        /// Opens update.ini from the install directory in Notepad when it exists and does nothing
        /// otherwise; a start failure propagates to the caller.
        /// </summary>
        private void GetUpdateInfo()
        {
            string fileName = Path.Combine(Environment.CurrentDirectory, "update.ini");
            if (File.Exists(fileName))
            {
                try
                {
                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    process.StartInfo.FileName = "notepad.exe";
                    process.StartInfo.Arguments = fileName;
                    process.Start();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 删除更新文件（打包后的zip文件）
        /// </summary>
        private void DeleteUpdateZipFile()
        {
            // This runs synchronously on the UI thread because it shows dialogs and closes the
            // window, and its messages come from the language dictionary at index 0. Example:
            // cancelling during the download shows DownloadNotCompleted. After a failed
            // extraction, IsExtractCompleted is true, so the package is deleted and the window
            // closed.
            this.Dispatcher.Invoke(
                  new Action(() =>
                  {
                      // Built from the CurrentDirectory snapshot and the relative ZipName, the
                      // same file the download wrote.
                      string updatingFile = Path.Combine(CurrentDirectory, ZipName);
                      if (!IsDownloadCompleted)
                      {
                          AlertWindow.ShowDialog("", Application.Current.Resources.MergedDictionaries[0]["DownloadNotCompleted"].ToString());
                          LogFactory.GetUpdateLogger().Error(Application.Current.Resources.MergedDictionaries[0]["DownloadNotCompleted"].ToString());
                      }
                      else if (!IsExtractCompleted)
                      {
                          AlertWindow.ShowDialog("", Application.Current.Resources.MergedDictionaries[0]["ExtractNotCompleted"].ToString());
                          LogFactory.GetUpdateLogger().Error(Application.Current.Resources.MergedDictionaries[0]["ExtractNotCompleted"].ToString());
                      }
                      else
                      {
                          if (File.Exists(updatingFile))
                              File.Delete(updatingFile);
                          this.Close();
                          LogFactory.GetUpdateLogger().Info("删除下载的更新文件");
                      }
                  }));
        }

        private void DeleteTempFile()
        {
            if (File.Exists("~tmp.zip"))
            {
                File.Delete("~tmp.zip");
            }
        }

        /// <summary>
        /// Lets the user move the window by dragging this grid.
        /// </summary>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the handler to a local first means a subscriber removed between the null check
        /// and the call can't cause a NullReferenceException.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            LogFactory.GetUpdateLogger().Info("用户确认更新");
            // The main program is ended before extraction so its files are not held open when they
            // are overwritten. The modal alert that follows blocks until the user dismisses it.
            KillMainProcess();
            AlertWindow.ShowDialog(Application.Current.Resources["Tip"].ToString(), "请确保已经关闭该程序目录下的所有文件", MessageBoxButton.OK);
            try
            {
                ClearTmpFiles();
                // Extraction runs on a pool thread so the UI thread stays free to paint the
                // ExtractInfo updates queued by ExtractFile.
                ThreadPool.QueueUserWorkItem(new WaitCallback(s =>
                {
                    try
                    {
                        this.ExtraPanelShow();
                        this.ExtractFile(ZipName);
                        IsExtractCompleted = true;
                        this.ClearTmpFiles();
                        this.CompletedPanelShow();
                    }
                    catch (Exception ex)
                    {
                        // This is set true even on failure, so DeleteUpdateZipFile no longer
                        // refuses with ExtractNotCompleted and the user can still exit.
                        IsExtractCompleted = true;
                        ExtraFailedPanelShow();
                        LogFactory.GetUpdateLogger().Error("更新出错" + ex.Message);
                    }
                }));
            }
            catch (Exception ex)
            {
                LogFactory.GetUpdateLogger().Error("更新出错" + ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            // Closes without deleting the package or starting the main program.
            this.Close();
            LogFactory.GetUpdateLogger().Info("用户退出");
        }
    }
}
