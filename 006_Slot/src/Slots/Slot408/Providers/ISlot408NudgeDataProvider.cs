/*
 * Nudge data for Slot408: wild positions with and without mystery reels, ordered string-keyed
 * replacements, reels without wild icons, and mystery reel indexes.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.Mystery;

namespace TelmeRia.Slot.Slot.Slot408.Providers
{
    public interface ISlot408NudgeDataProvider
    {
        IList<IconIndex> GetWildPositions();

        IList<IconIndex> GetWildPositionsWithoutMysteryReels();

        /// <summary>
        /// A list of key-value pairs keeps the order it was built in, which a Dictionary does not
        /// promise.
        /// </summary>
        List<KeyValuePair<string, Slot408ReplacementDto>> GetOrderedReplacements();

        IEnumerable<int> GetReelWithoutWildIcons();
        
        List<int> GetMysteryReels();
    }
}
