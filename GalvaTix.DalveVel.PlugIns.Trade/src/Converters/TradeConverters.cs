using System;
using System.Globalization;
using System.Windows.Data;
using GalvaTix.DalveVel.DataManagers.Trade.Handler;

namespace GalvaTix.DalveVel.PlugIns.Trade.Converters
{
    /// <summary>
    /// The cell converters that TradeQueryView's column configuration names by class name
    /// (ColumnItemViewModel.Converter). Each shows a trade field's code as text through the trade
    /// data manager's handlers; the cells are read-only, so none converts back.
    /// </summary>
    public class ProdConverter : IValueConverter
    {
        /// <summary>
        /// 产品代码转产品名称，如 "203" 为 "[外汇即期]"
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? null : ProdConverterHandler.GetProductName(value.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class SideConverter : IValueConverter
    {
        /// <summary>
        /// 买卖方向："0" 买，"1" 卖
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? null : SideConverterHandler.ConverterSide(value.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class AmountConverter : IValueConverter
    {
        /// <summary>
        /// 金额加千分位并保留两位小数；空值原样显示
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null || value.ToString().Length == 0 ? value : AmountConverterHandler.ParseAmount(value.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
