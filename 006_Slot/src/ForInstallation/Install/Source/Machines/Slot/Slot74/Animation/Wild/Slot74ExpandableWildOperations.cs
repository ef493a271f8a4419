/*
 * Picks the reels whose wild expansion applies in Slot74, judged by the visible reel contents
 * alone.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Icons;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Actions.ExpandableWilds;

namespace TelmeRia.Slot.Slot.Slot74.Animation.Wild {
    public class Slot74ExpandableWildOperations : ExpandableWildOperations {
        /// <summary>
        /// A reel qualifies only if it passes IsEquallyWildSize and shows at least one wild icon.
        /// The result is a list of reel indexes in ascending order.
        /// </summary>
        public override List<int> GetExpandableWildReels(List<List<int>> viewReels, IReadOnlyCollection<Line> winLines,
            List<int> wildIcons, IWildEnumerator wildEnumerator) {
            var reels = new List<int>();
            for (var i = 0; i < viewReels.Count; i++) {
                var viewReel = viewReels[i];
                if (IsEquallyWildSize(viewReel, wildEnumerator)) {
                    if (viewReel.Intersect(wildIcons).Any()) {
                        reels.Add(i);
                    }
                }
            }

            return reels;
        }
    }
}
