/*
 * Lets the user pick a currency pair by typing into a text box that filters a combo box of known
 * pairs. The window closes only once the bound FX_AddCurrencyViewModel has a pair, a deal
 * currency, a counterparty list and tenor data. Typing rebuilds NewCurrencyPairList from
 * CurrencyPairList. Choosing an entry writes the pair back into the text box and loads tenors
 * through InitTenorList.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GalvaTix.DalveVel.DataManagers.Trade.ViewModels;
using System.Windows.Input;
using GalvaTix.TerminalFramework.Toolkit.CustomWindow;

namespace GalvaTix.DalveVel.PlugIns.Trade.Views
{
    /// <summary>
    /// AddCurrencyWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AddCurrencyWindow : Window
    {
        public AddCurrencyWindow()
        {
            InitializeComponent();

            // Focus is set on Loaded because the text box must be in the visual tree before it can
            // accept focus.
            this.Loaded += (s, e) => {
                InputCurrency.Focus();
            };
            this.bdrHeader.MouseLeftButtonDown += (s,e) => {
                if (e.ClickCount == 1) DragMove();
            };
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void confirmButton_Click(object sender, RoutedEventArgs e)
        {
            var model = DataContext as FX_AddCurrencyViewModel;
            // A missing pair, deal currency or counterparty list is reported before any tenor
            // problem, and the window closes only when both checks pass.
            if (model.CurrencyPair.IsNullOrEmpty() || model.DealCurrency.IsNullOrEmpty() || model.ConterPartyList.IsNull())
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], (string)Application.Current.Resources.MergedDictionaries[0]["SelectCurrencyPair"]);
            }
            else if (model.Tenor.IsNull() || model.NewTenorList.IsNull())
            {
                AlertWindow.ShowDialog((string)Application.Current.Resources["Tip"], (string)Application.Current.Resources.MergedDictionaries[0]["TenorCompare"]);
            }
            else {
                this.Close();
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var model = DataContext as FX_AddCurrencyViewModel;

            if (model.CurrencyPair.IsNullOrEmpty())
            {
                return;
            }

            // Writing the chosen pair into the text box raises InputCurrency_TextChanged, which
            // returns early because the upper-cased text equals CurrencyPair.
            InputCurrency.Text = model.CurrencyPair;
            model.InitTenorList();
        }
        
        private void InputCurrency_TextChanged(object sender, TextChangedEventArgs e)
        {

            string pairnew = InputCurrency.Text.ToUpper();

            var model = DataContext as FX_AddCurrencyViewModel;

            if (pairnew == model.CurrencyPair)
            {
                return;
            }
 
            model.NewCurrencyPairList.Clear();
            model.DealCurrencyList.Clear();
            model.NewCurrencyPairList1.Clear();
           

            // Empty input lists every known pair and opens the drop-down.
            if (!pairnew.NotNullAndEmpty())//初始化
            {
                foreach (string s in model.CurrencyPairList)
                {
                    model.NewCurrencyPairList.Add(s);
                    comobox.IsDropDownOpen = true;
                }

            }
            else
            {
                foreach (string s in model.CurrencyPairList)
                {
                    // For example, "EUR.USD" splits into s1 "EUR" and s2 "USD", so each entry
                    // needs a '.' with text after it.
                    string s1 = s.Split('.')[0];
                    string s2 = s.Split('.')[1];

                    // A pair is kept when the first typed letter starts either currency, so typing
                    // "U" keeps "EUR.USD" because of "USD".
                    if (pairnew.Substring(0, 1) == s1.Substring(0, 1) || pairnew.Substring(0, 1) == s2.Substring(0, 1))
                    {
                        model.NewCurrencyPairList.Add(s);
                        model.NewCurrencyPairList1.Add(s);
                        comobox.IsDropDownOpen = true;

                        // From two letters on, the displayed list is cut to the first-letter
                        // matches that contain the whole typed text anywhere, across the '.' too.
                        // For example, "USD" keeps "EUR.USD" at index 4.
                        if (pairnew.Length >= 2)
                        {

                            model.NewCurrencyPairList.Clear();

                            foreach (string a in model.NewCurrencyPairList1)
                            {
                                if (a.IndexOf(pairnew) >= 0)
                                {
                                    model.NewCurrencyPairList.Add(a);
                                    comobox.IsDropDownOpen = true;
                                }
                            }
                        }
                    }
                }
           }
        }

        private void InputCurrency_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Spaces never reach the text box.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }

            // Down arrow hands the keyboard to the list: the first item fills the combo box text,
            // and the combo box takes focus with its drop-down open.
            if (e.Key == Key.Down && comobox.Items.Count > 0)
            {
                comobox.Text = comobox.Items[0].ToString();
                comobox.Focusable = true;
                comobox.Focus();
                comobox.IsDropDownOpen = true;
            }
        }
    }
}
