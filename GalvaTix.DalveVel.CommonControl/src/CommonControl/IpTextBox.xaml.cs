/*
 * Lets KeyDown through only for top-row and keypad digit keys, the Decimal and OemPeriod keys and
 * Tab; every other key is marked handled.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace GalvaTix.DalveVel.CommonControl
{
    public class IpTextBox : TextBox
    {
        public IpTextBox()
        {
            this.KeyDown += new KeyEventHandler((object s, KeyEventArgs e) =>
            {
                if (!((e.Key >= Key.D0 && e.Key <= Key.D9) ||
                    (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||
                    e.Key == Key.Decimal || e.Key==Key.OemPeriod || e.Key==Key.Tab))
                {
                    e.Handled = true;
                }
            });
        }
    }
}
