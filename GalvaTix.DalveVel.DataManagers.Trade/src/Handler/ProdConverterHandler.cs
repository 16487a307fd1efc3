namespace GalvaTix.DalveVel.DataManagers.Trade.Handler
{
    public static class ProdConverterHandler
    {
        public static string GetProductName(this string prodId)
        {
            switch (prodId)
            { /// <summary>
                /// 外汇即期
                /// </summary>
                case "203": return "[外汇即期]";
                /// <summary>
                /// 外汇远期
                /// </summary>
                case "209": return "[外汇远期]";
                /// <summary>
                /// 外汇掉期
                /// </summary>
                case "215": return "[外汇掉期]";
                /// <summary>
                /// 结售汇即期
                /// </summary>
                case "202": return "[结售汇即期]";
                /// <summary>
                /// 结售汇远期
                /// </summary>
                case "208": return "[结售汇远期]";
                /// <summary>
                /// 结售汇掉期
                /// </summary>
                case "214": return "[结售汇掉期]";
                /// <summary>
                /// 贵金属即期
                /// </summary>
                case "204": return "[贵金属即期]";
                /// <summary>
                /// 贵金属远期
                /// </summary>
                case "210": return "[贵金属远期]";
                /// <summary>
                /// 贵金属掉期
                /// </summary>
                case "216": return "[贵金属掉期]";
                /// <summary>
                /// 离岸人民币即期
                /// </summary>
                case "205": return "[离岸人民币即期]";
                /// <summary>
                /// 离岸人民币远期
                /// </summary>
                case "211": return "[离岸人民币远期]";
                /// <summary>
                /// 离岸人民币掉期
                /// </summary>
                case "217": return "[离岸人民币掉期]";
                /// <summary>
                /// 商品远期
                /// </summary>
                case "222": return "[商品远期询价]";
                /// <summary>
                /// 商品掉期
                /// </summary>
                case "223": return "[商品掉期询价]";
                default: return "Unknown";
            }

        }
    }
}
