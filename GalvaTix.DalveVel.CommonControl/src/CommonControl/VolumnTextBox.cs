/*
 * A WPF TextBox that keeps its text as an invariant-culture number grouped with commas, and
 * reformats it after every edit. A K, M or B suffix in either case multiplies the number by a
 * thousand, million or billion, and the full value replaces it. An edit whose result does not
 * parse, falls outside the allowed range, or contains a point without a suffix is undone by
 * removing the inserted characters. Key handling moves focus on Enter, warns on a value of zero or
 * less, and makes Backspace and Delete step over commas instead of deleting them.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GalvaTix.DalveVel.CommonControl
{
    public class VolumnTextBox : TextBox
    {
        public VolumnTextBox()
        {
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(CustomPreviewKeyDown);
            this.TextChanged += new System.Windows.Controls.TextChangedEventHandler(TextBox_TextChanged);
        }

        /// <summary>
        /// Runs after every edit. It strips commas and expands any suffix, then either rewrites
        /// Text as grouped digits or undoes the edit. decimalCount is the number of fraction digits
        /// allowed without a suffix.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            int decimalCount = 0;

            string text = this.Text;
            if (string.IsNullOrEmpty(text))
                return;

            int orignalLength = text.Length;
            int caretIndex = this.SelectionStart;
            bool isFormatValid = true;
            bool hasLetter = false;

            // Only the first change's offset and added length are used to undo an edit.
            TextChange[] textChange = new TextChange[e.Changes.Count];
            e.Changes.CopyTo(textChange, 0);
            int location = textChange[0].Offset;
            text = text.Replace(",", "");
            double value = -1;
            // Each suffix block parses what remains after removing its own letter. isFormatValid
            // is never reset, so '2KM' fails in the M block (text '2K') and stays rejected, even
            // though the K block later parses 2000.
            if (text.Contains("M") || text.Contains("m"))
            {
                hasLetter = true;
                text = text.Replace("M", "").Replace("m", "");
                if (double.TryParse(text, out value))
                {
                    value = value * 1000000;
                    // An expanded value must be at least 0 and below 10^15, the same upper limit
                    // applied to plain numbers.
                    if (value >= 1000000000000000 || value < 0)
                    {
                        isFormatValid = false;
                    }
                }
                else
                {
                    isFormatValid = false;
                }
            }
            if (text.Contains("B") || text.Contains("b"))
            {
                hasLetter = true;
                text = text.Replace("B", "").Replace("b", "");
                if (double.TryParse(text, out value))
                {
                    value = value * 1000000000;
                    if (value >= 1000000000000000 || value < 0)
                    {
                        isFormatValid = false;
                    }
                }
                else
                {
                    isFormatValid = false;
                }
            }
            if (text.Contains("K") || text.Contains("k"))
            {
                hasLetter = true;
                text = text.Replace("K", "").Replace("k", "");
                if (double.TryParse(text, out value))
                {
                    value = value * 1000;
                    if (value >= 1000000000000000 || value < 0)
                    {
                        isFormatValid = false;
                    }
                }
                else
                {
                    isFormatValid = false;
                }
            }

            if (hasLetter)
            {
                // Undoing removes the inserted characters from the displayed text at the change
                // offset and leaves the caret there. The handler is detached so that its own
                // assignment does not re-enter it.
                if (isFormatValid == false)
                {
                    this.TextChanged -= TextBox_TextChanged;
                    this.Text = this.Text.Remove(location, textChange[0].AddedLength);
                    this.TextChanged += TextBox_TextChanged;
                    this.Select(location, 0);
                }
                else
                {

                    this.TextChanged -= TextBox_TextChanged;
                    // Splits value.ToString() at its point so only the integer part is grouped.
                    // For example, '0.0001K' gives 0.1, which is written as '0' plus '.1'.
                    int index = value.ToString().IndexOf(".");
                    if (index >= 0)
                    {
                        string pointString = value.ToString().Substring(index);
                        text = value.ToString().Substring(0, index);
                        if (string.IsNullOrEmpty(text))
                        {
                            this.Text = "0" + pointString;
                        }
                        else
                        {
                            this.Text = double.Parse(text).ToString("N0", CultureInfo.InvariantCulture) + pointString;
                        }

                    }
                    else
                    {
                        // For example, '1.5M' expands to 1500000 and is shown as '1,500,000'.
                        this.Text = value.ToString("N0", CultureInfo.InvariantCulture);
                    }

                    this.TextChanged += TextBox_TextChanged;
                    int textLength = this.Text.Length;
                    // Moves the caret by the change in length so it keeps its place relative to
                    // the end, and skips the move if the result would be negative. For example,
                    // '1.5M' with the caret at 4 becomes '1,500,000' with the caret at 9.
                    if (caretIndex + textLength - orignalLength >= 0)
                    {
                        this.Select(caretIndex + textLength - orignalLength, 0);
                    }
                }
            }
            else
            {
                // Without a suffix, text that does not parse or a value of 10^15 or more undoes
                // the edit.
                if ((double.TryParse(text, out value)) == false || value >= 1000000000000000 || isFormatValid == false)
                {
                    this.TextChanged -= TextBox_TextChanged;
                    this.Text = Text.Remove(location, textChange[0].AddedLength);
                    this.TextChanged += TextBox_TextChanged;
                    this.Select(location, 0);
                }
                else
                {
                    // decimalCount is zero here, so any point typed without a suffix is removed
                    // and handling stops.
                    if (decimalCount == 0)
                    {
                        if (text.Contains("."))
                        {
                            this.TextChanged -= TextBox_TextChanged;
                            this.Text = this.Text.Remove(location, textChange[0].AddedLength);
                            this.TextChanged += TextBox_TextChanged;
                            this.Select(location, 0);
                            return;
                        }
                    }
                    this.TextChanged -= TextBox_TextChanged;
                    // When a point is present, more fraction digits than decimalCount undo the
                    // edit. Otherwise the integer part is grouped and the fraction appended
                    // unchanged, with an empty integer part written as '0'.
                    int index = text.IndexOf(".");
                    if (index >= 0)
                    {
                        string pointString = text.Substring(index);
                        string pointTempString = pointString.Replace(".", "");
                        if (string.IsNullOrEmpty(pointTempString) == false)
                        {
                            if (pointTempString.Length > decimalCount)
                            {
                                this.TextChanged -= TextBox_TextChanged;
                                this.Text = this.Text.Remove(location, textChange[0].AddedLength);
                                this.TextChanged += TextBox_TextChanged;
                                this.Select(location, 0);
                                return;
                            }
                        }
                        text = text.Substring(0, index);
                        if (string.IsNullOrEmpty(text))
                        {
                            this.Text = "0" + pointString;
                        }
                        else
                        {
                            this.Text = double.Parse(text).ToString("N0", CultureInfo.InvariantCulture) + pointString;
                        }
                    }
                    else
                    {
                        this.Text = value.ToString("N0", CultureInfo.InvariantCulture);
                    }

                    this.TextChanged += TextBox_TextChanged;
                    int textLength = this.Text.Length;
                    // For example, typing '4' after '123' gives '1,234', and the caret moves from
                    // 4 to 5.
                    if (caretIndex + textLength - orignalLength >= 0)
                    {
                        this.Select(caretIndex + textLength - orignalLength, 0);
                    }
                }

            }
        }

        /// <summary>
        /// Handles Enter, Backspace and Delete before the TextBox processes them.
        /// </summary>
        private void CustomPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter is swallowed and focus moves to the next control. If the comma-free text
            // parses, a trailing point with no digits after it is dropped, and a value of zero or
            // less shows an alert text taken from the first merged resource dictionary.
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                (sender as TextBox).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                var data = Text;
                var value = -1.0;
                if (double.TryParse(data.Replace(",", ""), out value))
                {
                    var index = Text.IndexOf(".");
                    if (index >= 0)
                    {
                        var point = Text.Substring(index);
                        if (!StringExtensions.IsNullOrEmpty(point))
                        {
                            var tempPoint = point.Replace(".", "");
                            if (StringExtensions.IsNullOrEmpty(tempPoint))
                            {
                                // For example, '1,200.' parses to 1200 and becomes '1200'. Setting
                                // Text raises TextChanged, which regroups it as '1,200'.
                                Text = value.ToString().Replace(".", "");
                            }
                        }
                    }
                    if (data.IsNullOrEmpty() || double.Parse(data.Replace(",", "")) <= 0)
                    {
                        GalvaTix.TerminalFramework.Toolkit.CustomWindow.AlertWindow.ShowDialog(string.Empty,Application.Current.Resources.MergedDictionaries[0]["LangKey_View79"] as string);
                        return;
                    }
                }
            }
            int caretIndex = this.SelectionStart;
            if (e.Key == Key.Back)
            {
                // When the character left of the caret is a comma, the caret steps left past it
                // and the key is swallowed, so the comma is not deleted. In '1,234' with the caret
                // at 2, the caret moves to 1, and the next Backspace deletes the '1'. Caret
                // positions at or next to the end skip this check.
                if (caretIndex > 0 && Text.Length - 1 > caretIndex)
                {
                    if (Text.Substring(caretIndex - 1, 1) == ",")
                    {
                        this.Select(caretIndex - 1, 0);
                        e.Handled = true;
                    }
                }
            }
            if (e.Key == Key.Delete)
            {
                // Delete mirrors this: a comma right of the caret is stepped over to the right
                // instead of removed, and the caret must be past the first character.
                if (caretIndex > 0 && Text.Length > caretIndex)
                {
                    if (Text.Substring(caretIndex, 1) == ",")
                    {
                        this.Select(caretIndex + 1, 0);
                        e.Handled = true;
                    }
                }
            }
        }
    }
}
