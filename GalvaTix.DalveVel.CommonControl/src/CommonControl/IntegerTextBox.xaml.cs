/*
 * Limits a MetroTextBox to whole numbers below ten billion and shows them with thousands
 * separators. After each text change the handler strips commas and reads an optional K, M or B
 * suffix as a multiplier. It then either rolls back the characters just inserted, or rewrites Text
 * in N0 form and moves the caret by the change in length. While it writes Text it detaches itself
 * from TextChanged so the write does not re-enter it. The key handler turns Enter into a move to
 * the next control with a check that the value is above zero, and lets Backspace and Delete step
 * over a comma.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GalvaTix.DalveVel.CommonControl
{
    /// <summary>
    ///     只能输入整数的NumericTextBox
    /// </summary>
    public class IntegerTextBox : MetroUiToolkit.MetroTextBox
    {
        /// <summary>
        ///     构造函数
        /// </summary>
        public IntegerTextBox()
        {
            PreviewKeyDown += CustomPreviewKeyDown;
            TextChanged += TextBox_TextChanged;
        }

        /// <summary>
        ///     改写NumericTextBox的TextChanged事件
        ///     对不合法的输入进行拦截，并添加千分位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Allowed count of digits after the decimal point; at 0 any '.' typed without a suffix
            // is rolled back below.
            const int c_nDecimalNum = 0;

            string sTextTemp = Text;
            if (!string.IsNullOrEmpty(sTextTemp))
            {
                //获取TextChange之后TextBox的Text长度
                int nTextLen = sTextTemp.Length;

                //获取TextChange之后TextBox所处cursor位置
                int nTextTempIndex = SelectionStart;

                // Cleared by the suffix checks when the number does not parse or is out of range,
                // and no later check sets it back: in '1MK' the M pass fails on '1K', so the text
                // is rejected even though the K pass alone would give 1000.
                bool bTextChanged = true;

                bool bSuffixPresent = false;

                // Commas are the separators this control inserts itself; they are dropped before
                // parsing so '1,234' reads as 1234.
                sTextTemp = sTextTemp.Replace(",", "");

                // Only the first change is used: its Offset is where rolled-back text is cut and
                // where the caret is put afterwards.
                var arryTextChanges = new TextChange[e.Changes.Count];
                e.Changes.CopyTo(arryTextChanges, 0);
                //变动起始位置
                int nValidCursorPosi = arryTextChanges[0].Offset;

                double nTextValue = -1;

                #region "Modify for ThousandSeparators (Adjust fXSTraderWorkStations)"
                // K multiplies by 1,000, M by 1,000,000 and B by 1,000,000,000; each pass removes
                // its letter in both cases and needs a result of at least 0 and below
                // 10,000,000,000, so '2.5m' gives 2,500,000 while '20b' gives 20,000,000,000 and
                // is rejected.
                if (sTextTemp.Contains("M") || sTextTemp.Contains("m"))
                {
                    bSuffixPresent = true;

                    //truncate the suffix M,m 
                    sTextTemp = sTextTemp.Replace("M", "").Replace("m", "");
                    if (double.TryParse(sTextTemp, out nTextValue))
                    {
                        //followed by 6 zeros if M
                        nTextValue *= 1000000;

                        //确保值小于100亿
                        if (nTextValue >= 10000000000 || nTextValue < 0)
                        {
                            bTextChanged = false;
                        }
                    }
                    else
                    {
                        bTextChanged = false;
                    }
                }

                if (sTextTemp.Contains("B") || sTextTemp.Contains("b"))
                {
                    bSuffixPresent = true;

                    sTextTemp = sTextTemp.Replace("B", "").Replace("b", "");
                    if (double.TryParse(sTextTemp, out nTextValue))
                    {
                        //followed by 9 zeros if B
                        nTextValue *= 1000000000;

                        //确保值小于100亿
                        if (nTextValue >= 10000000000 || nTextValue < 0)
                        {
                            bTextChanged = false;
                        }
                    }
                    else
                    {
                        bTextChanged = false;
                    }
                }

                if (sTextTemp.Contains("K") || sTextTemp.Contains("k"))
                {
                    bSuffixPresent = true;

                    sTextTemp = sTextTemp.Replace("K", "").Replace("k", "");
                    if (double.TryParse(sTextTemp, out nTextValue))
                    {
                        //followed by 3 zeros if K
                        nTextValue *= 1000;

                        //确保值小于100亿
                        if (nTextValue >= 10000000000 || nTextValue < 0)
                        {
                            bTextChanged = false;
                        }
                    }
                    else
                    {
                        bTextChanged = false;
                    }
                }

                if (bSuffixPresent)
                {
                    // Undoes only what the first change inserted: typing 'm' after '20,000' gives
                    // '20,000m', worth 20,000,000,000, and removing one character at offset 6
                    // restores '20,000'. Characters the change deleted are not put back.
                    if (!bTextChanged)
                    {
                        //To avoid triggering an endless loop
                        TextChanged -= TextBox_TextChanged;

                        //RollBack the input to the previous valid value

                        Text = Text.Remove(nValidCursorPosi, arryTextChanges[0].AddedLength);

                        TextChanged += TextBox_TextChanged;

                        Select(nValidCursorPosi, 0);

                        return;
                    }
                    
                    // Detached while Text is rewritten so the formatting write does not run this
                    // handler again; it is attached again once the new text is set.
                    TextChanged -= TextBox_TextChanged;

                    // The scaled value can keep a fraction, as '0.0625k' gives 62.5; then the
                    // integer part gets N0 separators and the text from the '.' onward is appended
                    // unchanged, while a whole value such as 2000 from '2k' is formatted directly
                    // as '2,000'.
                    int nSepaIndex = nTextValue.ToString().IndexOf(".");
                    if (nSepaIndex >= 0)
                    {
                        string strTextDecmalPart = nTextValue.ToString().Substring(nSepaIndex);
                        sTextTemp = nTextValue.ToString().Substring(0, nSepaIndex);

                        if (string.IsNullOrEmpty(sTextTemp))
                        {
                            Text = "0" + strTextDecmalPart;
                        }
                        else
                        {
                            Text = double.Parse(sTextTemp).ToString("N0") + strTextDecmalPart;
                        }
                    }
                    else
                    {
                        Text = nTextValue.ToString("N0");
                    }

                    TextChanged += TextBox_TextChanged;
                    // The caret keeps its distance from the end of the text by moving with the
                    // change in length: with the caret after '1234' the text becomes '1,234' and
                    // the caret goes from 4 to 5. A negative result sets no caret.
                    int nAfterInputLength = Text.Length;
                    if (nTextTempIndex + nAfterInputLength - nTextLen >= 0)
                    {
                        Select(nTextTempIndex + nAfterInputLength - nTextLen, 0);
                    }
                }
                #endregion
                else
                {
                    //判断输入的是否合法                
                    if (!double.TryParse(sTextTemp, out nTextValue) || nTextValue >= 10000000000 || !bTextChanged)
                    {
                        //如果不合法，恢复Text为之前的值
                        //To avoid triggering an endless loop
                        TextChanged -= TextBox_TextChanged;

                        // Reached when the comma-free text does not parse or is 10,000,000,000 or
                        // more; a lone '-' fails to parse and is rolled back, while '-5' passes
                        // on.
                        Text = Text.Remove(nValidCursorPosi, arryTextChanges[0].AddedLength);

                        TextChanged += TextBox_TextChanged;

                        Select(nValidCursorPosi, 0);
                    }
                    //判断是否输入了小数
                    else
                    {
                        if (c_nDecimalNum == 0)
                        {
                            // With no decimals allowed, any text containing '.' is rolled back, so
                            // typing '.' after '12' returns to '12'.
                            if (sTextTemp.Contains("."))
                            {
                                //To avoid triggering an endless loop
                                TextChanged -= TextBox_TextChanged;

                                //RollBack the input to the previous valid value
                                Text = Text.Remove(nValidCursorPosi, arryTextChanges[0].AddedLength);

                                TextChanged += TextBox_TextChanged;

                                Select(nValidCursorPosi, 0);

                                return;
                            }
                        }
                        // Detached before the formatting writes below; when a decimal part is
                        // kept, the integer part gets separators and the '.' with the digits after
                        // it is appended unchanged.
                        TextChanged -= TextBox_TextChanged;

                            int nSepaIndex = sTextTemp.IndexOf(".");
                            if (nSepaIndex >= 0)
                            {
                                string sTextTempDecSec;

                                string sTextSecTemp = sTextTemp.Substring(nSepaIndex);
                                sTextTempDecSec = sTextSecTemp.Replace(".", "");

                                if (!sTextTempDecSec.IsNullOrEmpty())
                                {
                                        // A fraction longer than c_nDecimalNum digits is rolled
                                        // back to the text before this change.
                                        if (sTextTempDecSec.Length > c_nDecimalNum)
                                        {
                                        //To avoid triggering an endless loop
                                        TextChanged -= TextBox_TextChanged;

                                        //RollBack the input to the previous valid value
                                        Text = Text.Remove(nValidCursorPosi, arryTextChanges[0].AddedLength);

                                        TextChanged += TextBox_TextChanged;

                                        Select(nValidCursorPosi, 0);

                                        return;
                                    }
                                }

                            sTextTemp = sTextTemp.Substring(0, nSepaIndex);

                            if (string.IsNullOrEmpty(sTextTemp))
                            {
                                Text = "0" + sTextSecTemp;
                            }
                            else
                            {
                                Text = double.Parse(sTextTemp).ToString("N0") + sTextSecTemp;
                            }
                        }
                            else
                            {
                                // nTextValue is the comma-free number, so '12345' becomes '12,345'
                                // with the culture's group separator.
                                Text = nTextValue.ToString("N0");
                            }

                        TextChanged += TextBox_TextChanged;
                        int nAfterInputLength = Text.Length;
                        if (nTextTempIndex + nAfterInputLength - nTextLen >= 0)
                        {
                            Select(nTextTempIndex + nAfterInputLength - nTextLen, 0);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// TextBox用此方法减少各种输入的考虑
        /// 对enter进行拦截，使其转化为Tab
        /// 同时对输入value进行验证
        /// 对back，delete进行拦截，使其跳过","
        /// </summary>

        /// <summary>
        ///     按Key执行事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomPreviewKeyDown(object sender, KeyEventArgs e)
        {
            //处理enter
            if (e.Key == Key.Return)
            {
                //handle this event as enter pressed
                e.Handled = true;
                //move focus to next UIElement as pressing Tab
                (sender as TextBox).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));

                // Enter is consumed and only moves focus and runs these checks. A text ending in
                // '.' with no digits after it is rewritten as the number alone, and the write
                // raises TextChanged, which formats it again.
                string sTextTemp = Text;
                double result = -1;
                if (double.TryParse(sTextTemp.Replace(",", ""), out result))
                {
                    int nSepaIndex = Text.IndexOf(".");
                    if (nSepaIndex >= 0)
                    {
                        string sTextTempDecSec;
                        string sTextSecTemp = Text.Substring(nSepaIndex);

                        if (!sTextSecTemp.IsNullOrEmpty())
                        {
                            sTextTempDecSec = sTextSecTemp.Replace(".", "");

                            if (sTextTempDecSec.IsNullOrEmpty())
                            {
                                Text = result.ToString().Replace(".", "");
                            }
                        }
                    }
                    //判断合法性
                    if (sTextTemp.IsNullOrEmpty() || double.Parse(sTextTemp.Replace(",", "")) <= 0.0)
                    {
                        // Only text that parses reaches this check, so a value at or below 0 such
                        // as '0' or '-5' shows an alert whose message is the LangKey_View79 entry
                        // of the first merged resource dictionary, while text that is not a number
                        // shows none.
                        TerminalFramework.Toolkit.CustomWindow.AlertWindow.ShowDialog("", (string)Application.Current.Resources.MergedDictionaries[0]["LangKey_View79"]);
                        return;
                    }
                }
            }
            //处理","拦截back,delete
            int nCaretPosition = SelectionStart;
            // With the caret right after a comma, Backspace only moves the caret in front of the
            // comma and is consumed, so in '1,234' with the caret at 2 it moves to 1 and the next
            // Backspace deletes the 1. At least two characters must follow the caret.
            if (e.Key == Key.Back)
            {
                //if the character before the caret is ",", the caret skips over it
                if (nCaretPosition > 0 && Text.Length - 1 > nCaretPosition && Text.Substring(nCaretPosition - 1, 1) == ",")
                {
                    this.Select(nCaretPosition - 1, 0);
                    e.Handled = true;
                }
            }
            // With a comma right after the caret, Delete moves the caret past it and is consumed,
            // so the next Delete removes the digit behind the comma.
            if (e.Key == Key.Delete)
            {
                //if the character after the caret is ",", the caret skips over it
                if (nCaretPosition > 0 && Text.Length > nCaretPosition && Text.Substring(nCaretPosition, 1) == ",")
                {
                    this.Select(nCaretPosition + 1, 0);
                    e.Handled = true;
                }
            }
        }
    }
}
