using System.Windows.Media;

namespace GalvaTix.Framework.Toolkit.Chart {
    /// <summary>
    /// 图表会用到油漆刷集合。
    /// </summary>
    public static class ChartBrushes {
        #region 图表

        /// <summary>
        /// 图表背景油漆刷。
        /// </summary>
        public static Brush CHART_BACKGROUND_BRUSH = Brushes.Black;

        /// <summary>
        /// 图表边框油漆刷。
        /// </summary>
        public static Brush CHART_BORDER_BRUSH = Brushes.Gray;

        /// <summary>
        /// 焦点指示线。
        /// </summary>
        public static Brush CHART_FOCUS_LINE_BRUSH = Brushes.Gray;

        /// <summary>
        /// 图表网格线。
        /// </summary>
        public static Brush CHART_GRID_LINE_BRUSH = Brushes.DarkGray;

        /// <summary>
        /// 图表文字前景颜色。
        /// </summary>
        public static Brush CHART_LABEL_FOREGROUND_BRUSH = Brushes.Gray;

        /// <summary>
        /// 图表数值前景油漆刷。
        /// </summary>
        public static Brush CHART_VALUE_FOREGROUND_BRUSH = Brushes.White;

        #endregion

        #region K线图

        /// <summary>
        /// K线图股价上涨柱状图背景油漆刷。
        /// </summary>
        public static Brush KLINE_POSITIVE_BAR_BACKGROUND_BRUSH = Brushes.Red;

        /// <summary>
        /// K线图股价上涨柱状图边框油漆刷。
        /// </summary>
        public static Brush KLINE_POSITIVE_BAR_BORDER_BRUSH = Brushes.Red;

        /// <summary>
        /// K线图股价下跌柱状图背景油漆刷。
        /// </summary>
        public static Brush KLINE_NEGATIVE_BAR_BACKGROUND_BRUSH = Brushes.Green;

        /// <summary>
        /// K线图股价下跌柱状图边框油漆刷。
        /// </summary>
        public static Brush KLINE_NEGATIVE_BAR_BORDER_BRUSH = Brushes.Green;

        /// <summary>
        /// K线图股价上涨标线背景油漆刷。
        /// </summary>
        public static Brush KLINE_POSITIVE_STICK_BACKGROUND_BRUSH = Brushes.Green;

        /// <summary>
        /// K线图股价上涨标线边框油漆刷。
        /// </summary>
        public static Brush KLINE_POSITIVE_STICK_BORDER_BRUSH = Brushes.Green;

        /// <summary>
        /// K线图股价下跌标线背景油漆刷。
        /// </summary>
        public static Brush KLINE_NEGATIVE_STICK_BACKGROUND_BRUSH = Brushes.Green;

        /// <summary>
        /// K线图股价下跌标线边框油漆刷。
        /// </summary>
        public static Brush KLINE_NEGATIVE_STICK_BORDER_BRUSH = Brushes.Green;

        /// <summary>
        /// K线图上涨变动价格数值前景油漆刷。
        /// </summary>
        public static Brush KLINE_POSITIVE_VALUE_FOREGROUND_BRUSH = Brushes.Red;

        /// <summary>
        /// K线图下跌变动价格数值前景油漆刷。
        /// </summary>
        public static Brush KLINE_NEGATIVE_VALUE_FOREGROUND_BRUSH = Brushes.Green;

        /// <summary>
        /// K线图无变动价格数值前景油漆刷。
        /// </summary>
        public static Brush KLINE_ZERO_VALUE_FOREGROUND_BRUSH = Brushes.Gray;

        /// <summary>
        /// K线图成交量柱状图背景油漆刷。
        /// </summary>
        public static Brush KLINE_AMOUNT_BAR_BACKGROUND_BRUSH = Brushes.DeepSkyBlue;

        /// <summary>
        /// K线图成交量柱状图边框油漆刷。
        /// </summary>
        public static Brush KLINE_AMOUNT_BAR_BORDER_BRUSH = Brushes.LightBlue;

        /// <summary>
        /// K线图数量前景油漆刷。
        /// </summary>
        public static Brush KLINE_AMOUNT_VALUE_FOREGROUND_BRUSH = Brushes.DeepSkyBlue;

        #endregion

        #region MACD

        /// <summary>
        /// MACD DIF线条油漆刷。
        /// </summary>
        public static Brush MACD_DIF_LINE_BRUSH = Brushes.White;

        /// <summary>
        /// MACD DEA线条油漆刷。
        /// </summary>
        public static Brush MACD_DEA_LINE_BRUSH = Brushes.Yellow;

        /// <summary>
        /// MACD 零轴线油漆刷。
        /// </summary>
        public static Brush MACD_ZERO_LINE_BRUSH = Brushes.DarkGray;

        /// <summary>
        /// MACD正柱状图背景油漆刷。
        /// </summary>
        public static Brush MACD_POSITIVE_BAR_BACKGROUND_BRUSH = Brushes.Red;

        /// <summary>
        /// MACD正柱状图边框油漆刷。
        /// </summary>
        public static Brush MACD_POSITIVE_BAR_BORDER_BRUSH = Brushes.Red;

        /// <summary>
        /// MACD负柱状图背景油漆刷。
        /// </summary>
        public static Brush MACD_NEGATIVE_BAR_BACKGROUND_BRUSH = Brushes.Green;

        /// <summary>
        /// MACD负柱状图边框油漆刷。
        /// </summary>
        public static Brush MACD_NEGATIVE_BAR_BORDER_BRUSH = Brushes.Green;

        /// <summary>
        /// 正值油漆刷。
        /// </summary>
        public static Brush MACD_POSITIVE_VALUE_FOREGROUND_BRUSH = Brushes.Red;

        /// <summary>
        /// 负值油漆刷。
        /// </summary>
        public static Brush MACD_NEGATIVE_VALUE_FOREGROUND_BRUSH = Brushes.Green;

        /// <summary>
        /// 零值油漆刷。
        /// </summary>
        public static Brush MACD_ZERO_VALUE_FOREGROUND_BRUSH = Brushes.Gray;

        #endregion

        #region KDJ

        /// <summary>
        /// KDJ K值线条油漆刷。
        /// </summary>
        public static Brush KDJ_K_LINE_BRUSH = Brushes.Red;

        /// <summary>
        /// KDJ D值线条油漆刷。
        /// </summary>
        public static Brush KDJ_D_LINE_BRUSH = Brushes.Yellow;

        /// <summary>
        /// KDJ J值线条油漆刷。
        /// </summary>
        public static Brush KDJ_J_LINE_BRUSH = Brushes.Green;

        /// <summary>
        /// 正值油漆刷。
        /// </summary>
        public static Brush KDJ_POSITIVE_VALUE_FOREGROUND_BRUSH = Brushes.Red;

        /// <summary>
        /// 负值油漆刷。
        /// </summary>
        public static Brush KDJ_NEGATIVE_VALUE_FOREGROUND_BRUSH = Brushes.Green;

        /// <summary>
        /// 零值油漆刷。
        /// </summary>
        public static Brush KDJ_ZERO_VALUE_FOREGROUND_BRUSH = Brushes.Gray;

        #endregion

        #region RSI

        /// <summary>
        /// RSI K值线条油漆刷。
        /// </summary>
        public static Brush RSI_K_LINE_BRUSH = Brushes.Red;

        /// <summary>
        /// RSI D值线条油漆刷。
        /// </summary>
        public static Brush RSI_D_LINE_BRUSH = Brushes.Yellow;

        /// <summary>
        /// RSI J值线条油漆刷。
        /// </summary>
        public static Brush RSI_J_LINE_BRUSH = Brushes.Green;

        /// <summary>
        /// 正值油漆刷。
        /// </summary>
        public static Brush RSI_POSITIVE_VALUE_FOREGROUND_BRUSH = Brushes.Red;

        /// <summary>
        /// 负值油漆刷。
        /// </summary>
        public static Brush RSI_NEGATIVE_VALUE_FOREGROUND_BRUSH = Brushes.Green;

        /// <summary>
        /// 零值油漆刷。
        /// </summary>
        public static Brush RSI_ZERO_VALUE_FOREGROUND_BRUSH = Brushes.Gray;

        #endregion
    }
}
