/*
 * A user control for picking a time of day, either by typing into hour, minute and second text
 * boxes or by choosing a preset from a combo box. Every path ends by writing SelectedTime, which
 * is built from today's date plus the three boxes. In the other direction, a change to
 * SelectedTime is written back into the boxes. Each box's TextChanged handler checks the new text
 * against its range and, if the check fails, restores the last accepted text kept in a matching
 * field.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace GalvaTix.Enterprise.Library_30.Controls.XTime
{
    public partial class XTimePicker : UserControl
    {
        /// <summary>
        /// DateTime.Now is read only once, when the static metadata is created, so every instance
        /// shares that moment as its default.
        /// </summary>
        public static readonly DependencyProperty SelectedTimeProperty =
    DependencyProperty.Register("SelectedTime", typeof(DateTime), typeof(XTimePicker), new PropertyMetadata(DateTime.Now));

        public DateTime SelectedTime
        {
            get { return (DateTime)GetValue(SelectedTimeProperty); }
            set { SetValue(SelectedTimeProperty, value); }
        }

        /// <summary>
        /// When SelectedTime changes, the hour, minute and second are copied into the boxes as
        /// two-digit text. Once the control is loaded, those writes run the TextChanged handlers,
        /// which rebuild SelectedTime from the boxes with today's date.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property.Equals(SelectedTimeProperty))
            {
                this.txtHour.Text = (e.NewValue as DateTime?).Value.ToString("HH");
                this.txtMinute.Text = (e.NewValue as DateTime?).Value.ToString("mm");
                this.txtSecond.Text = (e.NewValue as DateTime?).Value.ToString("ss");
            }
        }

        /// <summary>
        /// The last text each box accepted. It is restored when an edit is rejected and starts
        /// empty before the first accepted value.
        /// </summary>
        string preHourText = string.Empty;
        string preMinuteText = string.Empty;
        string preSecondText = string.Empty;

        public XTimePicker()
        {
            InitializeComponent();
        }

        private void ucXTimePicker_Loaded(object sender, RoutedEventArgs e)
        {
            // The 900-second step gives the 33 presets 09:00:00, 09:15:00 … 17:00:00 (8 hours is
            // 32 quarter-hours, plus the end point). The boxes are then filled from SelectedTime.
            SetTimeSelectorItem(new System.DateTime(2000, 1, 1, 9, 0, 0), new System.DateTime(2000, 1, 1, 17, 0, 0), 900);
            this.txtHour.Text = SelectedTime.ToString("HH");
            this.txtMinute.Text = SelectedTime.ToString("mm");
            this.txtSecond.Text = SelectedTime.ToString("ss");
        }

        /// <summary>
        /// 设置时间选择的起始时间
        /// </summary>
        /// <param name="beginTime"></param>
        /// <param name="endTime"></param>
        /// <param name="unit">时间间隔 单位：秒</param>
        public void SetTimeSelectorItem(DateTime beginTime, DateTime endTime, int unit)
        {
            // This does nothing before the control has loaded. TimeOfDay.ToString() yields text
            // like "09:15:00", which the selection handler later splits on ':'. The date part of
            // both bounds only limits the loop.
            if (this.IsLoaded && cmbTimeSelector != null)
            {
                this.cmbTimeSelector.Items.Clear();
                for (DateTime time = beginTime; time <= endTime; time = time.AddSeconds(unit))
                {
                    this.cmbTimeSelector.Items.Add(new ComboBoxItem() { Content = time.TimeOfDay.ToString(), Foreground = Brushes.Black });
                }

            }
        }

        /// <summary>
        /// 时间选择下拉框选中事件 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTimeSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A preset such as "09:15:00" splits into 9, 15 and 0. Each box write runs its own
            // validation handler, and the final line sets SelectedTime from all three boxes.
            if (this.IsLoaded && cmbTimeSelector != null && cmbTimeSelector.SelectedItem != null)
            {
                string time = (cmbTimeSelector.SelectedItem as ComboBoxItem).Content.ToString();
                string[] timeItem = time.Split(':');
                this.txtHour.Text = timeItem[0];
                this.txtMinute.Text = timeItem[1];
                this.txtSecond.Text = timeItem[2];
                this.SelectedTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, Convert.ToInt32(this.txtHour.Text), Convert.ToInt32(this.txtMinute.Text), Convert.ToInt32(this.txtSecond.Text));
            }
        }

        /// <summary>
        /// 输入值改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtHour_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The caret index is shifted back by the number of characters the edit added, so a
            // rejected edit leaves the caret where it was. For example, with "09" stored and "5"
            // typed at position 1, the text is "095" with the caret at 2, so i = 2 + (2 − 3) = 1.
            // Then 95 fails the range check, "09" is restored and the caret is set to 1.
            if (this.IsLoaded)
            {
                TextBox txt = sender as TextBox;
                if (txt.Text != string.Empty)
                {
                    int i = txt.SelectionStart + (preHourText.Length - txt.Text.Length);
                    if (i < 0) { i = 0; }

                    long tmpOut = 0;
                    // TryParse rejects letters and other symbols, and restores the previous text
                    // with the same caret rule.
                    if (!long.TryParse(txt.Text, out tmpOut))
                    {
                        txt.Text = preHourText;
                        txt.Select(i, 0);
                        return;
                    }
                    // Hours above 23 are rejected. A leading "-" or "+" is accepted by TryParse,
                    // so negative values are rejected here as well.
                    if (tmpOut > 23 || tmpOut < 0)
                    {
                        txt.Text = preHourText;
                        txt.Select(i, 0);
                        return;
                    }
                }
                else
                {
                    // Clearing the box writes "00", which re-runs this handler with a valid value.
                    txt.Text = "00";
                }
                preHourText = txt.Text;
                // Only an accepted value reaches this point, so the previous-text field is updated
                // and SelectedTime is rebuilt from all three boxes.
                this.SelectedTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, Convert.ToInt32(this.txtHour.Text), Convert.ToInt32(this.txtMinute.Text), Convert.ToInt32(this.txtSecond.Text));
            }
        }

        private void txtMinute_TextChanged(object sender, TextChangedEventArgs e)
        {
            // This follows the same steps as the hour handler, but the minute must be between 0
            // and 59.
            if (this.IsLoaded)
            {
                TextBox txt = sender as TextBox;
                if (txt.Text != string.Empty)
                {
                    int i = txt.SelectionStart + (preMinuteText.Length - txt.Text.Length);
                    if (i < 0) { i = 0; }

                    long tmpOut = 0;
                    if (!long.TryParse(txt.Text, out tmpOut))
                    {
                        txt.Text = preMinuteText;
                        txt.Select(i, 0);
                        return;
                    }
                    if (tmpOut > 59 || tmpOut < 0)
                    {
                        txt.Text = preMinuteText;
                        txt.Select(i, 0);
                        return;
                    }

                }
                else
                {
                    txt.Text = "00";
                }

                preMinuteText = txt.Text;
                this.SelectedTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, Convert.ToInt32(this.txtHour.Text), Convert.ToInt32(this.txtMinute.Text), Convert.ToInt32(this.txtSecond.Text));
            }
        }

        private void txtSecond_TextChanged(object sender, TextChangedEventArgs e)
        {
            // This follows the same steps as the hour handler, but the second must be between 0
            // and 59 and the last accepted text is kept in preSecondText.
            if (this.IsLoaded)
            {
                TextBox txt = sender as TextBox;
                if (txt.Text != string.Empty)
                {
                    int i = txt.SelectionStart + (preSecondText.Length - txt.Text.Length);
                    if (i < 0) { i = 0; }


                    long tmpOut = 0;
                    if (!long.TryParse(txt.Text, out tmpOut))
                    {
                        txt.Text = preSecondText;
                        txt.Select(i, 0);
                        return;
                    }
                    if (tmpOut > 59 || tmpOut < 0)
                    {
                        txt.Text = preSecondText;
                        txt.Select(i, 0);
                        return;
                    }


                }
                else
                {
                    txt.Text = "00";
                }

                preSecondText = txt.Text;
                this.SelectedTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, Convert.ToInt32(this.txtHour.Text), Convert.ToInt32(this.txtMinute.Text), Convert.ToInt32(this.txtSecond.Text));
            }
        }
    }
}
