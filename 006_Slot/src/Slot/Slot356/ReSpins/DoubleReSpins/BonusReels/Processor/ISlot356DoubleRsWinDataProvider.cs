/*
 * Slot356 double respin win data: conditions keyed by tag, a pair of win models, single-slot
 * amounts by slot id, mega jackpot checks and multipliers by tag.
 */
using System.Collections.Generic;

using TelmeRia.Core.Conditions;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels
{
    /// <summary>
    /// Provides win data for double reel RS.
    /// </summary>
    internal interface ISlot356DoubleRsWinDataProvider
    {
        IDictionary<string, ICondition> BonusReelActiveConditionByTag { get; }

        (Slot356WinProcessModel, Slot356WinProcessModel) GetWinData();

        double GetRsSingleSlotWinAmount(int slotId);

        bool IsMegaJackpotWin(string tag);

        int GetBonusReelMultiplier(string tag);
    }
}
