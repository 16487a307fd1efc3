/*
 * Observable TARGET list that raises change events on add, remove or replace.
 */
using System.Collections.ObjectModel;
namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    public class ConterPartySource : ObservableCollection<TARGET>
    {
    }
}
