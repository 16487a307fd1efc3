/*
 * Extension that turns a side code into display text: "0" gives the buy text, "1" gives the sell
 * text, and anything else, null included, gives "Unknown".
 */
namespace GalvaTix.DalveVel.DataManagers.Trade.Handler
{
    public static class SideConverterHandler
    {
        public static string ConverterSide(this string side)
        {
            switch (side)
            {
                case "0":
                    {
                        return "买";
                    }
                case "1":
                    {
                        return "卖";
                    }
                default:
                    {
                        return "Unknown";
                    }
            }
        }
    }
}
