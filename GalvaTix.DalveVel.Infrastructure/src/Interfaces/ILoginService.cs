/*
 * Login contract: Login takes the credentials and hands its FMTS_AGLOU result to the callback, and
 * Token holds an event subscription token.
 */
using System;
using GalvaTix.Framework.Core.Events;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.PlugInFramework.Core;

namespace GalvaTix.DalveVel.Infrastructure.Interfaces
{
    public interface ILoginService : IInteractionService
    {
        void Login(string userId, string password, Action<FMTS_AGLOU> callback);
        SubscriptionToken Token { get; set; }
    }
}
