/*
 * Attached property that runs an ICommand whenever a Selector's selection or a TextBox's text
 * changes. Setting the property hooks the control's change event. Each event then reads the
 * command back from the property and, if CanExecute allows, runs it with the selected item or the
 * current text. Other elements accept the property but never run the command.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace LorroNo.PlugIns.OutrightTrade
{
    /// <summary>
    /// 选择或输入改变时执行绑定的命令：下拉框以所选项为参数，文本框以输入文字为参数。
    /// 询价、挂单与终止窗口用它把交易对手、产品、数量和价格的改变交给视图模型的命令。
    /// </summary>
    public static class ChangedCommand
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached(
            "Command", typeof(ICommand), typeof(ChangedCommand), new PropertyMetadata(null, OnCommandChanged));

        public static ICommand GetCommand(DependencyObject element)
        {
            return (ICommand)element.GetValue(CommandProperty);
        }

        public static void SetCommand(DependencyObject element, ICommand value)
        {
            element.SetValue(CommandProperty, value);
        }

        /// <summary>
        /// This also runs when the command is cleared to null; the handlers stay attached, and
        /// Execute then finds no command.
        /// </summary>
        private static void OnCommandChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            // Removed before added, so a command that is bound again is still run once per change.
            Selector selector = element as Selector;
            if (selector != null)
            {
                selector.SelectionChanged -= Selector_SelectionChanged;
                selector.SelectionChanged += Selector_SelectionChanged;
            }
            TextBox textBox = element as TextBox;
            if (textBox != null)
            {
                textBox.TextChanged -= TextBox_TextChanged;
                textBox.TextChanged += TextBox_TextChanged;
            }
        }

        private static void Selector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is null when the selection is cleared, and that null is still offered
            // to the command.
            Execute((Selector)sender, ((Selector)sender).SelectedItem);
        }

        private static void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            Execute((TextBox)sender, ((TextBox)sender).Text);
        }

        /// <summary>
        /// The command is read when the event fires, so swapping the bound command needs no
        /// re-hooking.
        /// </summary>
        private static void Execute(DependencyObject element, object parameter)
        {
            ICommand command = GetCommand(element);
            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}
