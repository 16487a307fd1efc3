/*
 * Code-behind for a termination window whose close button either closes the window for good or
 * hides it, depending on the bound view model's SendEnabled flag.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Security.RightsManagement;
using GalvaTix.Framework.Core.Events;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.DataServices;
using GalvaTix.DalveVel.DataManagers.Trade.ComForwardTrade;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using System.Windows.Controls.Primitives;
using GalvaTix.DalveVel.DataManagers.Trade;
using MahApps.Metro.Controls;
using GalvaTix.DalveVel.Infrastructure.Entity.System;

namespace LorroNo.PlugIns.OutrightTrade.Views
{
    /// <summary>
    /// TerminationWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TerminationWindow : MetroWindow
    {
        public TerminationWindow()
        {
            InitializeComponent();
        }

        private void metroButton_Click(object sender, RoutedEventArgs e)
        {

        }

        private void close_Click(object sender, RoutedEventArgs e)
        {
            ComForwardTerminationViewModel terminationViewModel = DataContext as ComForwardTerminationViewModel;
            // When SendEnabled is true the window is closed. Otherwise Hide keeps the instance and
            // its bound view model so the window can be shown again. DataContext must be a
            // ComForwardTerminationViewModel when the button is pressed.
            if (terminationViewModel.SendEnabled)
            {
                this.Close();
            }
            else
            {
                this.Hide();

            }
        }

        private void termination_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
