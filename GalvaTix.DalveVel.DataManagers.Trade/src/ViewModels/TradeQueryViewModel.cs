/*
 * Adds CSV export and localized query-type choices to a trade query view. The parameterless
 * constructor builds an eleven-column grid layout for deal records, while the other constructor
 * takes the layout from its caller; both wire the export command. Export asks for a file name and
 * hands it to a BackgroundWorker, whose completion handler reports the outcome from a Boolean
 * result. GetQueryParameter reads the row limit from configuration, and GetValue rebuilds the two
 * query-type labels for the current language while keeping the selected position.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.DalveVel.Infrastructure.Interfaces;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.DalveVel.Utility;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Input;
using Microsoft.Win32;
using System.ComponentModel;

namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    public class TradeQueryViewModel : TradeQueryViewModelBase
    {
        private ICommand exportCommand = null;
        /// <summary>
        /// 导出命令
        /// </summary>
        public ICommand ExportCommand
        {
            get { return exportCommand; }
            set
            {
                if (value != exportCommand)
                {
                    exportCommand = value;
                    OnPropertyChanged("ExportCommand");
                }
            }
        }

        public TradeQueryViewModel()
            : base()
        {
            ExportCommand = new BasicCommand<object>(Export);

            // 交易明细表格的列：列名即ORDER的属性名(也是列标题的资源key)，其后为单元格的转换器
            ColumnConfigViewModel = new ColumnConfigViewModel();
            string[,] columns =
            {
                { "EXECID", null }, { "PRODUCTNAME", "ProdConverter" }, { "CCYPAIR", null }, { "SIDE", "SideConverter" },
                { "DEALCCY", null }, { "ORDERQTY", "AmountConverter" }, { "PRICE", null }, { "TENOR", null },
                { "FUTSETTDATE", null }, { "TIMEOFDEAL", null }, { "TRADER", null }
            };
            // Each of the 11 rows becomes one visible column, in array order; a null converter
            // leaves that column without one.
            for (int i = 0; i < columns.GetLength(0); i++)
            {
                ColumnConfigViewModel.ColumnCollection.Add(new ColumnItemViewModel { ColumnName = columns[i, 0], PropertyName = columns[i, 0], Converter = columns[i, 1], DisplayInDataGrid = true });
            }
        }

        public TradeQueryViewModel(FXDistributeDataService_Quote TradeDs, string config, ColumnConfigViewModel ColumnConfigViewModel)
            : base(TradeDs, config, ColumnConfigViewModel)
        {
            // Adds no columns here; the layout comes from the ColumnConfigViewModel passed to the
            // base constructor.
            ExportCommand = new BasicCommand<object>(Export);
        }

        /// <summary>
        /// 获取查询参数
        /// </summary>
        public override void GetQueryParameter()
        {
            try
            {
                // A non-numeric value, or any failure while reading the setting, is logged and
                // MaxRows falls back to 20.
                MaxRows = int.Parse(ConfigFactory.GetConfigManager().GetValue("MaxRows"));
            }
            catch (Exception ex)
            {
                LogHelper.GetExceptionLogger().Error(ex);
                MaxRows = 20;

            }
        }

        /// <summary>
        /// 获取国际化相关内容
        /// </summary>
        /// <param name="lang"></param>
        public override void GetValue(string lang)
        {

            var resourcesDictionary = Application.Current.Resources.MergedDictionaries[0];
            // The old position is taken before the list is replaced, and the new list keeps the
            // same order, so for example index 1 stays selected after a language switch. QurType
            // must be in the current list, since IndexOf would otherwise return -1.
            var oldIndex = QueryTypeList.IndexOf(QurType);

            this.QueryTypeList = new ObservableCollection<string>()
            {
                 (string)resourcesDictionary["LangKey_View30"],//成交流水
                 (string)resourcesDictionary["LangKey_View65"]//请求对冲流水
            };
            this.QurType = this.QueryTypeList.ElementAt(oldIndex);

        }



        /// <summary>
        /// CSV文件方式导出
        /// </summary>
        public void Export(object param)
        {
            string path = Environment.CurrentDirectory;
            SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            // The suggested name is the fixed title followed by the current date as yyyy-MM-dd,
            // and the filter offers only .csv files.
            dlg.FileName = "同业做市成交明细" + DateTime.Now.ToString("yyyy-MM-dd"); // Default file name
            dlg.DefaultExt = ".csv"; // Default file extension
            dlg.Filter = "Excel (.csv)|*.csv"; // Filter files by extension
            
            //点击保存返回true
            if (dlg.ShowDialog() == true)
            {
                //得到文件名
                if (string.IsNullOrEmpty(dlg.FileName))
                {
                    // An empty name shows an error and returns before any worker is started.
                    AlertWindow.ShowDialog("错误提示", "文件名异常，需要输入文件名");
                    return;
                }
                //背后执行导出动作   
                try
                {
                    // The chosen path is passed as the worker's argument, and the outcome is
                    // handled by ExportBackWroker_RunWorkerCompleted.
                    BackgroundWorker backWroker = new BackgroundWorker();
                    backWroker.DoWork += new DoWorkEventHandler(ExportBackWroker_DoWork);
                    backWroker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ExportBackWroker_RunWorkerCompleted);
                    backWroker.RunWorkerAsync(dlg.FileName);
                }

                catch (Exception ex)
                {
                    // This catch covers only setting up and starting the worker; errors raised
                    // during the work go to the completion handler instead.
                    AlertWindow.ShowDialog("失败提示", "导出失败：" + ex.Message);
                }
            }
            else
            {
                //点击取消返回false．
            }

        }

        private void ExportBackWroker_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void ExportBackWroker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only a Boolean result counts as an outcome: true shows 导出成功 and false shows 导出失败,
            // while any other result, including none, shows 系统异常.
            if (e.Result is Boolean)
            {
                Boolean result = (Boolean)e.Result;
                if (result)
                {
                    // Each message goes through the application dispatcher so the dialog opens on
                    // the UI thread.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        AlertWindow.ShowDialog("", "导出成功");
                    }));
                    return;
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        AlertWindow.ShowDialog("", "导出失败");
                    }));
                    return;
                }
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    AlertWindow.ShowDialog("", "系统异常");
                }));
                return;
            }

        }
    }
}
