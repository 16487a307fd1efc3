/*
 * Strips commas, parses the amount as decimal and returns it with group separators and two
 * decimals, so "1234.5" becomes "1,234.50".
 */
using System;

namespace GalvaTix.DalveVel.DataManagers.Trade.Handler
{
    public class AmountConverterHandler
    {
        public static string ParseAmount(string amount)
        {
            string value = string.Format("{0:N2}", decimal.Parse(amount.ToString().Replace(",", "")));
            return value;
        }
    }
}
