/*
 * Limits a TextBox to numbers whose magnitude stays below 1e15, negative ones only when
 * CanInputNegatived is set, and shows them with thousands separators. On each text change it
 * parses the text and rolls back the characters the first change inserted when the text is not
 * acceptable. Otherwise it rewrites Text with an N0-formatted integer part followed by the typed
 * fraction, then shifts the caret by the change in length.
 */
using System;
using System.Windows.Controls;

namespace GalvaTix.DalveVel.CommonControl
{
    /// <summary>
    ///     自定义的TextBox
    ///     进行限制；1、只能输入数字；2、自动加上千分位
    /// </summary>
    public class CustomNumericTextBox : TextBox
    {
        /// <summary>
        /// Backs CanInputNegatived; while false, any text that parses to a value below 0 is rolled
        /// back.
        /// </summary>
        private bool canInputNegatived;

        /// <summary>
        ///     构造函数
        /// </summary>
        public CustomNumericTextBox()
        {
            TextChanged += NumericTextBox_TextChanged;
        }

        /// <summary>
        /// 是否可输入负数
        /// </summary>
        public bool CanInputNegatived
        {
            get { return canInputNegatived; }
            set { canInputNegatived = value; }
        }

        /// <summary>
        ///     重载TextChanged事件
        ///     主要目的是捕获用输入“非法字符”
        ///     同时添加千分位的符号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NumericTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            string sTextTemp = Text;
            if (!string.IsNullOrEmpty(sTextTemp))
            {
                //获取TextChange之后TextBox的Text长度
                int textLen = sTextTemp.Length;

                //获取TextChange之后TextBox所处cursor位置
                int possiBackword = SelectionStart;

                bool bTextChanged = true;

                bool bSuffixPresent = false;

                sTextTemp = sTextTemp.Replace(",", "");


                var arryTextChanges = new TextChange[e.Changes.Count];
                e.Changes.CopyTo(arryTextChanges, 0);
                //变动起始位置
                int nValidCursorPosi = arryTextChanges[0].Offset;

                double nTextValue = -1;

                // 处理'-'
                if (CanInputNegatived && Text == "-")
                {
                    // A lone '-' would not parse, so it is left as typed to let digits follow.
                    return;
                }


                //判断输入的是否合法                
                if (!double.TryParse(Text, out nTextValue) || (!CanInputNegatived && nTextValue < 0))
                {
                    //如果不合法，恢复Text为之前的值
                    Text = Text.Remove(nValidCursorPosi, arryTextChanges[0].AddedLength);
                    // This rollback keeps the handler attached, so writing Text raises TextChanged
                    // again and the restored text passes through this method once more and is
                    // formatted.
                    Select(nValidCursorPosi, 0);
                }
                else if (!double.TryParse(sTextTemp, out nTextValue) || Math.Abs(nTextValue) >= 1e15 || !bTextChanged)
                {
                    //如果不合法，恢复Text为之前的值
                    //To avoid triggering an endless loop
                    TextChanged -= NumericTextBox_TextChanged;

                    // Values of magnitude 1e15 or more are rolled back, such as a sixteenth
                    // integer digit typed after '999,999,999,999,999'.
                    Text = Text.Remove(nValidCursorPosi, arryTextChanges[0].AddedLength);

                    TextChanged += NumericTextBox_TextChanged;

                    Select(nValidCursorPosi, 0);
                }
                else
                {
                    TextChanged -= NumericTextBox_TextChanged;

                    int nSepaIndex = sTextTemp.IndexOf(".");
                    if (nSepaIndex >= 0)
                    {
                        string strTextDecmalPart = sTextTemp.Substring(nSepaIndex);
                        sTextTemp = sTextTemp.Substring(0, nSepaIndex);

                        if (string.IsNullOrEmpty(sTextTemp) || sTextTemp == "-")
                        {
                            // An empty or sign-only integer part gets a leading zero: '.5' becomes
                            // '0.5' and '-.5' becomes '-0.5'.
                            Text = sTextTemp + "0" + strTextDecmalPart;
                        }
                        else
                        {
                            // The sign is split off so the integer part is formatted as a positive
                            // long: '-1234.5' becomes '-1,234.5'.
                            Text = (sTextTemp.StartsWith("-") ? "-" : "") + Math.Abs(long.Parse(sTextTemp)).ToString("N0") + strTextDecmalPart;
                        }
                    }
                    else
                    {
                        Text = nTextValue.ToString("N0");
                    }

                    TextChanged += NumericTextBox_TextChanged;
                    // As in the integer box, the caret moves by the change in length, so a caret
                    // after '12345' goes from 5 to 6 once the text reads '12,345'.
                    int afterLen = Text.Length;
                    if (possiBackword + afterLen - textLen >= 0)
                        Select(possiBackword + afterLen - textLen, 0);
                }
            }
        }
    }
}
