/*
 * Level-up toaster for an unlocked machine that carries its game subtype and raises PlayNow. It is
 * marked obsolete.
 */
using Slots.Common.API.Model.LobbyService.Games;
using System;

namespace ZALVETIA.Common.UserInterface.Popups.LevelUp
{
    [Obsolete("This interface will be replaced by IMachineUnlockedToasterV2 after LobbyCustomization goes live!")]
    public interface IMachineUnlockedToaster : ILevelUpToaster
    {
        event Action PlayNow;

        GameSubType GameSubType { get; }
    }
}
