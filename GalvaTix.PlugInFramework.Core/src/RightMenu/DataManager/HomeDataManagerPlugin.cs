/*
 * Initiator data manager subscribed to EntitiesBase updates; its typed handler ignores every
 * update.
 */
using GalvaTix.PlugInFramework.Core;
using RightMenu.Entities.ChangedEntity;

namespace RightMenu.DataManager
{
    public class HomeDataManagerPlugin : InitiatorDataManagerPlugIn<EntitiesBase>
    {
        protected override void DataUpdated(EntitiesBase data)
        {
        }
    }
}
