/*
 * Code-behind for a topmost forward inquiry window that can be dragged by its header and takes its
 * data from a ForwardFrqViewModel in DataContext. Two handlers drive the volume box.
 * TextBox_TextChanged turns each edit into grouped digits, expands K, M and B suffixes, and undoes
 * any edit that fails its checks. quoteVolumnTextBox_PreviewKeyDown tidies the value on Enter and
 * lets Backspace and Delete step over group commas. confirmButton_Click checks view model fields
 * in a fixed order and then records the trade direction, while AuthEvent from the shared
 * EventAggregator opens an excess-quote authorisation dialog for this window's trade.
 */
using GalvaTix.DalveVel.DataManager.Base;
using GalvaTix.DalveVel.DataManagers.Trade.CustomEventArgs;
using GalvaTix.DalveVel.DataManagers.Trade.GFMMForwardTrade;
using GalvaTix.DalveVel.PlugIns.Trade;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using GalvaTix.DalveVel.Infrastructure.Entity.System;
using GalvaTix.Framework.Core.Events;

namespace GalvaTix.DalveVel.PlugIns.OutrightTrade.Views
{
    /// <summary>
    /// ForwardFrqWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ForwardFrqWindow : Window
    {
        public ForwardFrqWindow()
        {
            InitializeComponent();
            // Pressing on the header drags the window; a press with ClickCount above 1, such as
            // the second press of a double click, starts no drag.
            bdrHeader.MouseLeftButtonDown += (s, e) =>
            {
                if (e.ClickCount == 1)
                    this.DragMove();
            };
            this.Topmost = true;
            // Every AuthEvent published through the shared aggregator reaches StartAuth, and
            // StartAuth itself filters by this window's TradeId.
            EventAggregator.Instance.GetEvent<AuthEvent>().Subscribe(StartAuth);
        }

        /// <summary>
        /// Holds the last dialog opened by StartAuth, so that a second event for the same trade
        /// opens no new dialog while one is still open.
        /// </summary>
        ExcessQuoteAuth authWindow = null;
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancel closes the window whatever TradeId holds, unlike the close button below.
            this.Close();
        }

        private void CloseWindowButton_Click(object sender, RoutedEventArgs e)
        {
            // An empty TradeId closes the window; otherwise it is only hidden, which keeps the
            // instance and its DataContext for that trade.
            if(TradeId.Text == "")
            {
              this.Close();
            }
            else
            {
                 this.Hide();
            }
            
        }

        #region 即期外汇 询价的输入框样式和逻辑
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        ///   改变金额输入框的格式，将 K,B,M 换算为金额，增加千分位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            ForwardFrqViewModel viewModel = this.DataContext as ForwardFrqViewModel;
            //允许的小数位数，为0时不允许输入小数
            var isTrueNum = 0;
            string volumnString = txtBxVolumn.Text;

            // An emptied box needs no formatting and is left as is.
            if (!string.IsNullOrEmpty(volumnString))
            {
                var textLength = volumnString.Length;
                // Caret position and text length before reformatting; at the end the caret is
                // shifted by the change in length.
                var inputCursor = txtBxVolumn.SelectionStart;
                var ifAllowConvert = true; //是否允许转换
                var isKBM = false; //有没有输入KBM的情况下
                // Commas are stripped so that '1,234' parses as 1234. The box itself still holds
                // the commas, so every undo below edits txtBxVolumn.Text and not volumnString.
                volumnString = volumnString.Replace(",", "");
                TextChange[] changes = new TextChange[e.Changes.Count];
                e.Changes.CopyTo(changes, 0);
                // Only the first change is used to undo an edit: its Offset and AddedLength locate
                // the typed or pasted characters in the current text, and removing them restores
                // the text as it was before.
                int offset = changes[0].Offset;
                double result = -1;
                #region 取出M
                // Suffixes are checked in the order M, B, K on the same string, and each check
                // removes only its own letter. With two different suffixes, as in '1km', the first
                // check still sees the other letter, parsing fails, ifAllowConvert goes false and
                // the whole edit is undone. Example: '2.5m' gives 2,500,000.
                if (volumnString.Contains("M") || volumnString.Contains("m"))
                {
                    isKBM = true;
                    volumnString = volumnString.Replace("M", "").Replace("m", "");
                    if (double.TryParse(volumnString, out result))
                    {
                        // All three suffixes share one bound: a value of 10,000,000,000 or more,
                        // or below zero, is refused. '10b' gives exactly that and is refused; '9b'
                        // is kept.
                        result = result * 1000000;
                        //如果大于等于100亿或者小于0时，不允许转换
                        if (result >= 10000000000 || result < 0)
                        {
                            ifAllowConvert = false;
                        }
                    }
                    else
                    {
                        ifAllowConvert = false;
                    }
                }
                #endregion

                #region 取出B
                if (volumnString.Contains("B") || volumnString.Contains("b"))
                {
                    isKBM = true;
                    volumnString = volumnString.Replace("B", "").Replace("b", "");
                    if (double.TryParse(volumnString, out result))
                    {
                        result = result * 1000000000;
                        //如果大于等于100亿或者小于0时，不允许转换
                        if (result >= 10000000000 || result < 0)
                        {
                            ifAllowConvert = false;
                        }
                    }
                    else
                    {
                        ifAllowConvert = false;
                    }
                }
                #endregion

                #region 取出K
                if (volumnString.Contains("K") || volumnString.Contains("k"))
                {
                    isKBM = true;
                    volumnString = volumnString.Replace("K", "").Replace("k", "");
                    if (double.TryParse(volumnString, out result))
                    {
                        // K multiplies by 1000, so '12k' becomes 12,000 and '0.5k' becomes 500.
                        result = result * 1000;
                        //如果大于等于100亿或者小于0时，不允许转换
                        if (result >= 10000000000 || result < 0)
                        {
                            ifAllowConvert = false;
                        }
                    }
                    else
                    {
                        ifAllowConvert = false;
                    }
                }
                #endregion
                //有KBM时按换算结果直接转换为千分位
                if (isKBM)
                {
                    if (!ifAllowConvert)
                    {
                        // The handler is detached while it writes the text back, so the assignment
                        // does not re-enter this method; every rewrite below uses the same detach,
                        // write, reattach steps.
                        txtBxVolumn.TextChanged -= TextBox_TextChanged;
                        txtBxVolumn.Text = txtBxVolumn.Text.Remove(offset, changes[0].AddedLength);
                        txtBxVolumn.TextChanged += TextBox_TextChanged;
                        txtBxVolumn.Select(offset, 0);
                    }
                    else
                    {
                        txtBxVolumn.TextChanged -= TextBox_TextChanged;

                        //分别取出整数和小数部分，将整数转换为千分位
                        var dotIndex = result.ToString().IndexOf(".");
                        // In the suffix path the fraction of the converted number is kept whatever
                        // isTrueNum says: '1.2345k' gives 1234.5, which splits at the dot into
                        // '1234' and '.5' and is shown as '1,234.5'.
                        if (dotIndex >= 0)
                        {
                            //若是小数情况下先取出小数
                            var xsd = result.ToString().Substring(dotIndex);
                            volumnString = result.ToString().Substring(0, dotIndex);
                            if (string.IsNullOrEmpty(volumnString))
                            {
                                txtBxVolumn.Text = "0" + xsd;
                            }
                            else
                            {
                                txtBxVolumn.Text = double.Parse(volumnString).ToString("N0") + xsd;
                            }
                        }
                        else
                        {
                            // N0 inserts the current culture's group separators, so 2500000
                            // becomes '2,500,000' where the separator is a comma.
                            txtBxVolumn.Text = result.ToString("N0");
                        }
                        txtBxVolumn.TextChanged += TextBox_TextChanged;
                        var newLength = txtBxVolumn.Text.Length;
                        // The caret moves by as much as the text grew or shrank. Typing the last
                        // zero of '1000' with the caret at 4 gives '1,000' of length 5, so the
                        // caret goes to 5. A negative target leaves the caret where the assignment
                        // put it.
                        if (inputCursor + newLength - textLength >= 0)
                        {
                            txtBxVolumn.Select(inputCursor + newLength - textLength, 0);
                        }
                    }
                }
                //如果无KBM则校验输入或者取消本次输入
                else
                {
                    //不符合double类型输入或者大于等于100亿时取消当前输入
                    if (!double.TryParse(volumnString, out result) || result >= 10000000000 || !ifAllowConvert)
                    {
                        // Without a suffix, an edit is undone if the text is not a number, such as
                        // a lone '-' or letters, or if it is 10,000,000,000 or more.
                        txtBxVolumn.TextChanged -= TextBox_TextChanged;
                        txtBxVolumn.Text = txtBxVolumn.Text.Remove(offset, changes[0].AddedLength);
                        txtBxVolumn.TextChanged += TextBox_TextChanged;
                        txtBxVolumn.Select(offset, 0);
                    }
                    else
                    {
                        //不允许小数时，输入中含有“.”则取消本次输入
                        if (isTrueNum == 0 && volumnString.Contains("."))
                        {
                            // With isTrueNum at 0, any dot undoes the edit, so '12.' is rejected
                            // as soon as the dot is typed.
                            txtBxVolumn.TextChanged -= TextBox_TextChanged;
                            txtBxVolumn.Text = txtBxVolumn.Text.Remove(offset, changes[0].AddedLength);
                            txtBxVolumn.TextChanged += TextBox_TextChanged;
                            txtBxVolumn.Select(offset, 0);
                            return;
                        }

                        txtBxVolumn.TextChanged -= TextBox_TextChanged;
                        //分别取出整数和小数部分，将整数转换为千分位
                        var dotIndex = volumnString.IndexOf(".");
                        // This split is reached only when isTrueNum allows decimals. A fraction
                        // longer than isTrueNum digits is undone; otherwise the integer part is
                        // regrouped, the fraction is kept as typed, and '.5' is shown as '0.5'.
                        if (dotIndex >= 0)
                        {
                            //若是小数情况下先取出小数
                            var xsd = volumnString.Substring(dotIndex);
                            var xsdProcessed = xsd.Replace(".", "");
                            if (!String.IsNullOrEmpty(xsdProcessed))
                            {
                                if (xsdProcessed.Length > isTrueNum)
                                {
                                    txtBxVolumn.TextChanged -= TextBox_TextChanged;
                                    txtBxVolumn.Text = txtBxVolumn.Text.Remove(offset, changes[0].AddedLength);
                                    txtBxVolumn.TextChanged += TextBox_TextChanged;
                                    txtBxVolumn.Select(offset, 0);
                                    return;
                                }
                            }
                            volumnString = volumnString.Substring(0, dotIndex);
                            if (string.IsNullOrEmpty(volumnString))
                            {
                                txtBxVolumn.Text = "0" + xsd;
                            }
                            else
                            {
                                txtBxVolumn.Text = double.Parse(volumnString).ToString("N0") + xsd;
                            }
                        }
                        else
                        {
                            txtBxVolumn.Text = result.ToString("N0");
                        }
                        txtBxVolumn.TextChanged += TextBox_TextChanged;
                        var newLength = txtBxVolumn.Text.Length;
                        if (inputCursor + newLength - textLength >= 0)
                        {
                            txtBxVolumn.Select(inputCursor + newLength - textLength, 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 数量输入框按下键盘消息
        /// 回车时将焦点移到下一控件，金额不大于0时显示警告；退格和删除时跳过千分位逗号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void quoteVolumnTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {

            // Enter moves focus to the next control and then tidies the value; Handled stops the
            // key from reaching the TextBox.
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                (sender as TextBox).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                ForwardFrqViewModel viewModel = this.DataContext as ForwardFrqViewModel;
                var stringvalue = txtBxVolumn.Text;
                var result = -1.0;
                if (double.TryParse(stringvalue.Replace(",", ""), out result))
                {
                    //去掉末尾没有小数的小数点
                    var constPoint = txtBxVolumn.Text.IndexOf(".");
                    // A trailing dot with no digits, as in '1,500.', is dropped by writing back
                    // the parsed number without a dot. That write raises TextChanged, which
                    // regroups it to '1,500'.
                    if (constPoint >= 0)
                    {
                        var xsd = txtBxVolumn.Text.Substring(constPoint);
                        if (!String.IsNullOrEmpty(xsd))
                        {
                            var xsdProcessed = xsd.Replace(".", "");
                            if (String.IsNullOrEmpty(xsdProcessed))
                            {
                                txtBxVolumn.Text = result.ToString().Replace(".", "");
                            }
                        }
                    }

                    // stringvalue was read before the trailing-dot rewrite. A zero or negative
                    // amount raises an alert whose text comes from the first merged resource
                    // dictionary, and the return skips the Backspace and Delete handling.
                    if (!String.IsNullOrEmpty(stringvalue) && (double.Parse(stringvalue.Replace(",", "")) <= 0))
                    {
                        //金额不大于0时提示用户
                        AlertWindow.ShowDialog("", (string)Application.Current.Resources.MergedDictionaries[0]["LangKey_View79"]);
                        return;
                    }
                }
            }

            //退格时跳过千分位逗号
            var index = txtBxVolumn.SelectionStart;
            // Backspace with the caret just after a group comma only moves the caret in front of
            // the comma and swallows the key. So '1,|234' becomes '1|,234', and the next Backspace
            // deletes the '1'.
            if (e.Key == Key.Back)
            {
                if ((index > 0) && (txtBxVolumn.Text.Length - 1 > index) && (txtBxVolumn.Text.Substring(index - 1, 1) == ","))
                {
                    txtBxVolumn.Select(index - 1, 0);
                    e.Handled = true;
                }
            }

            if (e.Key == Key.Delete)
            {
                // Delete with the caret just before a comma moves the caret past it and swallows
                // the key. So '1|,234' becomes '1,|234', and a further Delete removes the '2'.
                if ((index > 0) && (txtBxVolumn.Text.Length > index) && (txtBxVolumn.Text.Substring(index, 1) == ","))
                {
                    txtBxVolumn.Select(index + 1, 0);
                    e.Handled = true;
                }
            }
        }

        private void ntbBuyFaceValue_TextChanged(object sender, TextChangedEventArgs e)
        {

        }
        #endregion 即期外汇 询价的输入框样式和逻辑

        private void confirmButton_Click(object sender, RoutedEventArgs e)
        {
            ForwardFrqViewModel viewModel = this.DataContext as ForwardFrqViewModel;


            //交易币种为null
            if (StringExtensions.IsNullOrEmpty(viewModel.DealCurrency))
            {
                // Checks run in this order and stop at the first failure: currency, amount, value
                // date, trade date, then a zero amount. Each failure shows a tip dialog and
                // returns before TradeDirection is set.
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "请选择交易币种");
                return;
            }

            //询价金额为空
            if (StringExtensions.IsNullOrEmpty(viewModel.Volumn))
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "请输入金额");
                return;
            }

            //起息日为空
            if (StringExtensions.IsNullOrEmpty(viewModel.ValueDate))
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "无起息日信息");
                return;
            }

            //交易日为空
            if (StringExtensions.IsNullOrEmpty(viewModel.TradeDate))
            {
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "无交易日信息");
                return;
            }


            //输入金额为0
            if ( "0" == viewModel.Volumn)
            {
                // This compares the string exactly, so only a Volumn of exactly '0' is caught
                // here.
                AlertWindow.ShowDialog(Application.Current.Resources["Tip"] as string, "金额不能为0");
                return;
            }

            // IsChecked is a nullable bool, so comparing with true treats an unset state like
            // unchecked and records direction '1'.
            if (radSellSettlementSpeedBuy.IsChecked == true)
            {
                viewModel.TradeDirection = "0"; //Buy
            }
            else
            {
                viewModel.TradeDirection = "1";  //Sell
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
        }



        private void BuySubmit_Click(object sender, RoutedEventArgs e)
        {
        }

        private void BuyReject_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Opens the excess-quote authorisation dialog only for events whose TradeId equals this
        /// window's trade. Each event that finds no dialog open creates one, since a refused
        /// dialog is closed and cannot be shown again.
        /// </summary>
        private void StartAuth(object auth)
        {
            TradeViewModelArgs data = auth as TradeViewModelArgs;
            ForwardFrqViewModel view = this.DataContext as ForwardFrqViewModel;
            if (view.TradeId == data.TradeId)
            {
                if (authWindow.IsNull())
                {
                    authWindow = new ExcessQuoteAuth(data);
                    // ShowDialog blocks until the dialog closes, so this handler returns only
                    // after the user has dealt with the authorisation.
                    authWindow.ShowDialog();
                }
                else
                {
                    if (!authWindow.IsOpened)
                    {
                        authWindow = new ExcessQuoteAuth(data);
                        authWindow.ShowDialog();
                    }
                }
            }
        }
    }
}
