/*
 * Maps a trade mode code to display text: "1" gives the click-to-deal label, "2" gives the RFQ
 * label, and any other code, null included, gives "Unknown".
 */
namespace GalvaTix.DalveVel.DataManagers.Trade.Handler
{
    public class TradeModeConverterHandler
    {
        public static string GetTradeMode(string tradeModeCode)
        {
            switch (tradeModeCode)
            {
                /// <summary>
                /// 点击成交
                /// </summary>
                case "1": return "点击成交";
                /// <summary>
                /// 询价
                /// </summary>
                case "2": return "询价";
                default: return "Unknown";
            }

        }
    }
}
