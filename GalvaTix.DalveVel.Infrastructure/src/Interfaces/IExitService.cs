/*
 * Interaction service contract with a single call that exits the application.
 */
using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.DalveVel.Infrastructure.Interfaces
{
    public interface IExitService : IInteractionService
    {
        void ExitApplication();
    }
}
