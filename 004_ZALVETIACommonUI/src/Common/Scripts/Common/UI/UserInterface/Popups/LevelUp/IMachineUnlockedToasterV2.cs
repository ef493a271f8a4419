/*
 * Extends ILevelUpToaster with a PlayNow event and a read-only int SlotId.
 */
using System;
using ZALVETIA.Common.UserInterface.Popups.LevelUp;

namespace ZALVETIA.Common.UI.UserInterface.Popups.LevelUp
{
    public interface IMachineUnlockedToasterV2 : ILevelUpToaster
    {
        event Action PlayNow;
        int SlotId { get; }
    }
}
