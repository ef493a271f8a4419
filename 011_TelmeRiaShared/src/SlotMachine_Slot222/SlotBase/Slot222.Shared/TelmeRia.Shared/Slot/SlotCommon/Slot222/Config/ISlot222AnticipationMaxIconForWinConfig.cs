/*
 * Exposes a single int list for the anticipation max-icon-for-win setting.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot222.Config
{
    public interface ISlot222AnticipationMaxIconForWinConfig
    {
        IList<int> AnticipationMaxIconForWin { get; }
    }
}
