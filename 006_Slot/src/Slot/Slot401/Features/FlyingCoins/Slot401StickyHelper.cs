/*
 * Membership checks on (reel, line) pairs, used when ordering and timing flying coins.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot401.Features.FlyingCoins
{
    public class Slot401StickyHelper
    {
        public bool DoesNotContainSticky(Dictionary<int, List<KeyValuePair<int, int>>> revealedStickyIcons, int i, int j)
        {
            // Reads the list stored under line j + 1, so that key must exist or the indexer
            // throws.
            return !revealedStickyIcons[j + 1].Any(x => x.Key == i && x.Value == j);
        }

        public bool ContainsMajorJackpot(List<KeyValuePair<int, int>> majorJackpotIcons, int i, int j)
        {
            return majorJackpotIcons.Any(x => x.Key == i && x.Value == j);
        }
    }
}
