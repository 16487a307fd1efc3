/*
 * Shows the trade detail grid with columns generated at run time from the bound view model's
 * column configuration. The first InitGrid call after loading builds the columns from XAML strings
 * parsed by XamlReader; later calls only toggle their visibility. The config button opens a
 * checkable menu bound to each column's DisplayInDataGrid flag. Closing the menu publishes
 * DisplayCfgChanged with the trade detail tag, which reaches InitGrid through the subscription
 * made in the constructor. FirstLoad switches between building and updating.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using GalvaTix.DalveVel.DataManagers.Trade;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.Infrastructure.Common;
using GalvaTix.DalveVel.Utility;
using GalvaTix.PlugInFramework.Core;
using System.Windows.Markup;
using GalvaTix.Framework.Core.Events;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.DalveVel.Infrastructure.Log;


namespace GalvaTix.DalveVel.PlugIns.Trade.Views
{
    /// <summary>
    /// Interaction logic for TradeQueryView.xaml
    /// </summary>
    public partial class TradeQueryView : UserControl
    {
        private TradeDataManager dm;
        /// <summary>
        /// True until FillDataGrid first runs; it decides between adding columns and only updating
        /// the visibility of existing ones.
        /// </summary>
        private bool FirstLoad = true;

        public TradeQueryView()
        {
            try
            {
                InitializeComponent();
                dm = DataCenter.CreateInstance().GetDataManager<TradeDataManager>(AppDomain.CurrentDomain);
                // Any DisplayCfgChanged publisher reaches InitGrid, which ignores tags other than
                // the trade detail tag.
                EventAggregator.Instance.GetEvent<DisplayCfgChanged>().Subscribe(InitGrid);
                // The columns are built once the view model holding their configuration is bound.
                this.Loaded += (s, e) => InitGrid(Constant.FX_TradeDetailQuery_Tag);
            }
            catch (Exception ex)
            {
                // Only the message is logged and construction continues, so steps after the
                // failing one, such as the subscription or the Loaded handler, are never set up.
                LogHelper.GetExceptionLogger().Error(ex.Message);
            }
        }


        /// <summary>
        /// 列配置：逐列勾选是否显示，菜单关闭后通知表格按新配置显示
        /// </summary>
        private void btnConfig_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as TradeQueryViewModelBase;
            if (viewModel == null || viewModel.ColumnConfigViewModel == null) return;

            ContextMenu menu = new ContextMenu { PlacementTarget = sender as UIElement };
            foreach (ColumnItemViewModel colItem in viewModel.ColumnConfigViewModel.ColumnCollection)
            {
                // The header uses the resource found under the column name, or the raw name if
                // none exists; StaysOpenOnClick lets several columns be toggled in one opening.
                MenuItem menuItem = new MenuItem { Header = TryFindResource(colItem.ColumnName) ?? colItem.ColumnName, IsCheckable = true, StaysOpenOnClick = true };
                // MenuItem.IsChecked binds two-way by default, so each tick writes straight back
                // to the column item's DisplayInDataGrid.
                menuItem.SetBinding(MenuItem.IsCheckedProperty, new Binding("DisplayInDataGrid") { Source = colItem });
                menu.Items.Add(menuItem);
            }
            // The grid is refreshed once when the menu closes, not after each click.
            menu.Closed += (s, args) => EventAggregator.Instance.GetEvent<DisplayCfgChanged>().Publish(Constant.FX_TradeDetailQuery_Tag);
            menu.IsOpen = true;
        }

        /// <summary>
        /// 按列配置生成或刷新交易明细表格的列
        /// </summary>
        private void InitGrid(string tag)
        {
            var viewModel = this.DataContext as TradeQueryViewModelBase;
            // A DataContext that is not a TradeQueryViewModelBase, or has no column configuration,
            // makes this a no-op.
            if (tag == Constant.FX_TradeDetailQuery_Tag && viewModel != null && viewModel.ColumnConfigViewModel != null)
            {
                FillDataGrid(dataGrid, viewModel.ColumnConfigViewModel.ColumnCollection);
            }
        }

        /// <summary>
        /// 添加动态列
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="orderColumnCollection"></param>
        private void FillDataGrid(DataGrid dataGrid, ColumnCollection orderColumnCollection)
        {
            // Example: three configured items on first load add three template columns in
            // collection order, each Visible or Hidden by its flag. An empty collection at that
            // point adds none, and later calls only update existing columns.
            if (FirstLoad)
            {
                foreach (ColumnItemViewModel colItem in orderColumnCollection)
                {
                    DataGridTemplateColumn templateColumn = new DataGridTemplateColumn();
                    // The plain column name is kept as Header because later refreshes match
                    // columns by it; the shown text comes from the header template. Cell
                    // backgrounds bind to each row's ForeColor property.
                    templateColumn.Header = colItem.ColumnName;
                    templateColumn.HeaderTemplate = CreateHeaderTemplate(colItem.ColumnName);
                    templateColumn.CellTemplate = CreateTextBlockTemplate(colItem.PropertyName, "ForeColor", colItem.StringFormat, colItem.Converter);
                    dataGrid.Columns.Add(templateColumn);
                    if (colItem.DisplayInDataGrid)
                        templateColumn.Visibility = Visibility.Visible;
                    else
                        templateColumn.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                foreach (DataGridColumn gridColumn in dataGrid.Columns)
                {
                    foreach (ColumnItemViewModel colItem in orderColumnCollection)
                    {
                        // The break stops at the first configuration item with this name; grid
                        // columns with no matching item keep their current visibility.
                        if (gridColumn.Header.ToString() == colItem.ColumnName)
                        {
                            if (colItem.DisplayInDataGrid)
                                gridColumn.Visibility = Visibility.Visible;
                            else
                                gridColumn.Visibility = Visibility.Hidden;
                            break;
                        }
                    }
                }
            }
            // Cleared after either branch, so a later rebinding of the DataContext never adds
            // columns again.
            FirstLoad = false;
        }

        /// <summary>
        /// 动态创建单元格模板
        /// </summary>
        /// <param name="bindPath">绑定的属性</param>
        /// <returns></returns>
        private DataTemplate CreateTextBlockTemplate(string bindPath, string bindBackColor, string formate, string converter)
        {
            // Example: bindPath Price, format N2 and no converter give <Grid Background="{Binding
            // ForeColor}"><TextBlock Text="{Binding Price,StringFormat= N2}" /></Grid> inside the
            // DataTemplate.
            StringBuilder tempXaml = new StringBuilder();
            // The XAML is parsed without context, so every prefix is declared here. A converter
            // name must be a class in the Converters namespace of DalveVel.PlugIns.Trade.
            tempXaml.Append("<DataTemplate " + "xmlns:converter='clr-namespace:GalvaTix.DalveVel.PlugIns.Trade.Converters;assembly=DalveVel.PlugIns.Trade' xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'>");
            tempXaml.Append("<Grid Background=\"{Binding " + bindBackColor + "}\">");

            if (!string.IsNullOrEmpty(converter))
            {
                tempXaml.Append("<Grid.Resources>");
                // The converter is declared as a Grid resource keyed by its own class name, so the
                // StaticResource lookup in the binding below finds it.
                tempXaml.Append("<converter:" + converter + " x:Key=\"" + converter + "\"/>");
                tempXaml.Append("</Grid.Resources>");
            }

            // Arguments are inserted unescaped, so a path, format or converter name must not
            // contain quotes, braces or commas, or the parsed markup changes.
            tempXaml.Append("<TextBlock Text=" + "\"{Binding " + bindPath);
            if (!string.IsNullOrEmpty(formate))
            {
                tempXaml.Append(",StringFormat= " + formate);
            }
            if (!string.IsNullOrEmpty(converter))
            {
                tempXaml.Append(", Converter={StaticResource " + converter + "}");
            }
            tempXaml.Append("}\" />"); //关闭Binding也关闭TextBlock
            tempXaml.Append("</Grid>");
            tempXaml.Append("</DataTemplate>");

            MemoryStream stream = new MemoryStream(tempXaml.Length);
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(tempXaml.ToString());
            // StreamWriter buffers, so Flush must come before rewinding; XamlReader reads from the
            // current position, which is the end until Seek moves it back to the start.
            writer.Flush();
            stream.Seek(0, SeekOrigin.Begin);
            return (DataTemplate)XamlReader.Load(stream);
        }

        /// <summary>
        /// 动态创建列标题模板,并返回DataTemplate
        /// </summary>
        /// <param name="ResourceKey">标题对应的资源key</param>
        /// <returns></returns>
        private DataTemplate CreateHeaderTemplate(string ResourceKey)
        {
            StringBuilder tempXaml = new StringBuilder();
            tempXaml.Append("<DataTemplate " + "xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'>");
            // DynamicResource makes the header text follow later changes to the resource under the
            // column name; Tag keeps the raw key.
            tempXaml.Append("<TextBlock Text=" + "\"{DynamicResource " + ResourceKey + "}\" " + "Tag =" + "\"" + ResourceKey + "\"" + "/>");
            tempXaml.Append("</DataTemplate>");

            MemoryStream stream = new MemoryStream(tempXaml.Length);
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(tempXaml.ToString());
            writer.Flush();
            stream.Seek(0, SeekOrigin.Begin);
            return (DataTemplate)XamlReader.Load(stream);
        }

    }
}
