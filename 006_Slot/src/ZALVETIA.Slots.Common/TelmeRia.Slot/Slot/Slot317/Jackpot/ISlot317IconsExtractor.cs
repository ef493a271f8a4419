using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot305.Jackpot;

namespace TelmeRia.Slot.Slot.Slot317.Jackpot
{
    /// <summary>
    /// Slot317 Icons Extractor.
    /// </summary>
    internal interface ISlot317IconsExtractor : ISlot305JackpotIconsExtractor
    {
        IList<IconIndex> ExtractStickyIcons(List<List<List<int>>> viewReels);

        /// <summary>
        /// Gets win from cash screen icons.
        /// Cash icons will not be handled in jackpot.
        /// </summary>
        double GetWinFromCashIcons(List<List<List<int>>> viewReels);

        /// <summary>
        /// Gets win from multiplier screen icons.
        /// Multiplier icon will be processed in jackpot.
        /// </summary>
        int GetMultiplierFromIcons(List<List<List<int>>> viewReels);
    }
}
