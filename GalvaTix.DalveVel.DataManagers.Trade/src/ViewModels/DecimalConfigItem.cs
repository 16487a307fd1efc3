/*
 * Concrete decimal-place configuration item for one currency pair, with every member inherited
 * from DecimalConfigItemBase.
 */
using GalvaTix.DalveVel.DataManagers.Trade.Base;

namespace GalvaTix.DalveVel.DataManagers.Trade.ViewModels
{
    public class DecimalConfigItem:DecimalConfigItemBase
    {
        public DecimalConfigItem()
        {
        }
		
    }
}
