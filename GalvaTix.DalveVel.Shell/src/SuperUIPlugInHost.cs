/*
 * Keeps one tab per open template. LoadTempate adds or activates a tab whose Tag is the template
 * ID and whose content is a UniformGrid. LoadUIPlugIn creates catalog plug-ins in that grid and
 * starts their channel connection off the UI thread. Closing a tab publishes CloseTabEvent for
 * each plug-in type in the template and marks the template unused. RemoveTabItemEvent removes
 * single plug-ins by ID across all tabs. SystemTempalteManager must be set before saving or
 * closing.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using GalvaTix.DalveVel.DataManagers.Trade.Base;
using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.PlugInFramework.Core;
using GalvaTix.TerminalFramework.Core;
using GalvaTix.TerminalFramework.Toolkit.Events;

namespace GalvaTix.DalveVel.Shell
{
    /// <summary>
    /// 顶级总线：每个打开的模板一个标签页（页头有关闭按钮），页内是模板的UI插件，底色随皮肤
    /// </summary>
    public class SuperUIPlugInHost : UIPlugIn, ISuperUIPlugInHost
    {
        /// <summary>
        /// Each tab's Tag holds its template ID, which FindTab compares against.
        /// </summary>
        private readonly TabControl _tabs = new TabControl();

        public SuperUIPlugInHost()
        {
            // The tab control is the host's whole content; the RemoveTabItemEvent handler
            // subscribed below runs the removal through BeginInvoke on the host's dispatcher,
            // where the tab items are changed.
            this.Content = _tabs;
            // 交易界面连接或登录失败时请求关闭其插件
            EventAggregator.Instance.GetEvent<RemoveTabItemEvent>().Subscribe(item =>
                Dispatcher.BeginInvoke(new Action(() => RemovePlugIn(item.TEMPLATEID))));
        }

        public ViewModelBase ViewModel { get; set; }

        public ISystemTemplateManager SystemTempalteManager { get; set; }

        public string RelaTempalteManagerID { get; set; }

        public bool IsSuperHost { get; set; }

        /// <summary>
        /// 模板由系统模板管理器打开，这里清空标签页
        /// </summary>
        public void InitTemplate()
        {
            _tabs.Items.Clear();
        }

        public void SaveOrder()
        {
            SystemTempalteManager.Save();
        }

        public void ActiveTemplate(string templateID)
        {
            // An unknown ID makes FindTab return null, which clears the selection.
            _tabs.SelectedItem = FindTab(templateID);
        }

        public void LoadTempate(TemplateModel template)
        {
            // Loading a template that already has a tab only activates that tab.
            if (FindTab(template.ID).IsNull())
            {
                Button close = new Button { Content = "×", Margin = new Thickness(6, 0, 0, 0), Padding = new Thickness(3, 0, 3, 0) };
                close.Click += (sender, e) => CloseTemplate(template.ID);
                StackPanel header = new StackPanel { Orientation = Orientation.Horizontal };
                header.Children.Add(new TextBlock { Text = template.TemplateName });
                header.Children.Add(close);
                UniformGrid content = new UniformGrid();
                // A resource reference, unlike a one-time lookup, follows later skin changes.
                content.SetResourceReference(Panel.BackgroundProperty, "SkinBackgroundBrush");
                _tabs.Items.Add(new TabItem { Header = header, Tag = template.ID, Content = content });
            }
            this.ActiveTemplate(template.ID);
        }

        /// <summary>
        /// 关闭模板：模板中的交易界面收到以其类型全名发布的CloseTabEvent（取消行情通道、清空视图模型），
        /// 模板记为未使用（下次启动不再打开，可从"模板"菜单重新打开），移除其标签页
        /// </summary>
        private void CloseTemplate(string templateID)
        {
            // For an unknown ID nothing is published, but the template is still marked unused and
            // any matching tab is removed.
            TemplateModel template = SystemTempalteManager.GetAllTempates().FirstOrDefault(t => t.ID == templateID);
            if (template.NotNull())
                template.PlugInList.ForEach(info => EventAggregator.Instance.GetEvent<CloseTabEvent>().Publish(info.PlugInTypeFullName));
            SystemTempalteManager.MarkUnusedTemplate(templateID);
            this.RemoveTemplate(templateID);
        }

        public void RemoveTemplate(string templateID)
        {
            TabItem tab = FindTab(templateID);
            if (tab.NotNull())
                _tabs.Items.Remove(tab);
        }

        /// <summary>
        /// 按插件目录创建模板中的UI插件，把模板中的插件信息交给它的视图模型；目录中没有的插件（未签名的插件不被载入）不显示
        /// </summary>
        public void LoadUIPlugIn(string templateID, PlugInInfoModel info)
        {
            TabItem tab = FindTab(templateID);
            PlugInInfo plugInInfo = DataCenter.Instance.ModuleCatalog.GetPlugInInfo(info.PlugInTypeFullName);
            // Returns without creating a plug-in when the tab is missing or the type is not in the
            // catalog.
            if (tab.IsNull() || plugInInfo.IsNull())
                return;

            IUIPlugIn plugIn = new PlugInFactory<IUIPlugIn>().CreateInstance(info.PlugInTypeFullName, AppDomain.CurrentDomain.FriendlyName);
            plugIn.ID = info.ID;
            plugIn.Info = plugInInfo;
            plugIn.Init();
            // 交易界面的视图模型从模板取得产品、交易类型、通道与配置文件
            TradeViewModelBase viewModel = ((FrameworkElement)plugIn).DataContext as TradeViewModelBase;
            ((UniformGrid)tab.Content).Children.Add((UIElement)plugIn);
            // Plug-ins whose data context is not a TradeViewModelBase are added without a channel
            // connection.
            if (viewModel.NotNull())
            {
                // The info is assigned before the connection task starts, so ConnectChannel
                // already sees it.
                viewModel.PlugInInfoModel = info;
                // 连接并登录行情通道（登录等待服务器应答，不占用界面线程）
                Task.Run(() => viewModel.ConnectChannel());
            }
        }

        private void RemovePlugIn(string plugInID)
        {
            // Every tab is checked, so the plug-in is removed from any tab in which its ID
            // appears.
            foreach (TabItem tab in _tabs.Items.OfType<TabItem>())
                this.RemoveUIPlugIn((string)tab.Tag, plugInID);
        }

        public void RemoveUIPlugIn(string templateID, string plugInID)
        {
            TabItem tab = FindTab(templateID);
            // Only children that implement IUIPlugIn are compared by ID, and only the first match
            // is removed.
            UIElement plugIn = tab.IsNull() ? null : ((UniformGrid)tab.Content).Children.OfType<IUIPlugIn>().FirstOrDefault(p => p.ID == plugInID) as UIElement;
            if (plugIn.NotNull())
                ((UniformGrid)tab.Content).Children.Remove(plugIn);
        }

        private TabItem FindTab(string templateID)
        {
            // templateID must not be null, and Equals succeeds only when the tag is an equal
            // string.
            return _tabs.Items.OfType<TabItem>().FirstOrDefault(tab => templateID.Equals(tab.Tag));
        }
    }
}
