/*
 * Dialog for viewing and editing the trader number and name held by the shared
 * DistributeDataService. Callers run InitTrader to fill the text boxes from the service. Confirm
 * validates the boxes, writes them back into the service and serializes its user collection to
 * file.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using GalvaTix.PlugInFramework.Core;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.Infrastructure.Log;
using GalvaTix.Framework.Core;
using System;

namespace GalvaTix.DalveVel.PlugIns.Helper
{
    /// <summary>
    /// TraderConfigWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TraderConfigWindow : Window
    {
        public TraderConfigWindow()
        {
            InitializeComponent();
            // A left-button press anywhere on the window starts DragMove, so the window can be
            // dragged from any point.
            this.MouseLeftButtonDown += TraderConfigWindow_MouseLeftButtonDown;
        }

        private void TraderConfigWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            // IsNullOrEmpty lets whitespace-only input through. The number is checked before the
            // name, so only the first missing field is reported.
            if (string.IsNullOrEmpty(this.TxtTraderId.Text))
            {
                MessageBox.Show("请输入交易员编号！");
                return;
            }

            if (string.IsNullOrEmpty(this.TxtTraderName.Text))
            {
                MessageBox.Show("请输入交易员名称！");
                return;
            }
           
            DistributeDataService service = DataCenter.CreateInstance().GetDataService
                <DistributeDataService>();
            service.UserInfo.TraderId = this.TxtTraderId.Text;
            service.UserInfo.TraderName = this.TxtTraderName.Text;

            try
            {
                // This saves UserCollection, not UserInfo, to userFilePath. The write is not
                // rolled back if it fails.
                XmlSerializerHelper.Serialize(service.UserCollection, service.userFilePath);
            }
            catch (Exception exception)
            {
                // Serialization errors are only logged, and the window still closes.
                LogHelper.GetExceptionLogger().Error(exception);
            }
            this.Close();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 初始化交易员信息
        /// </summary>
        public void InitTrader()
        {
            DistributeDataService service = DataCenter.CreateInstance().GetDataService
                <DistributeDataService>();
            this.TxtTraderId.Text = service.UserInfo.TraderId;
            this.TxtTraderName.Text = service.UserInfo.TraderName;
        }
    }
}
