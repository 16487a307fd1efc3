namespace GalvaTix.DalveVel.DataManagers.Trade.Handler
{
    public class SideConverterHandler
    {
        public static string ConverterSide(string side)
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
