/*
 * Per-bet record pairing per-reel progress values with the sticky icon positions for that bet,
 * keyed by the bet value passed to the base class.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Models;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot321.FeatureBet
{
    public class Slot321ProgressiveByBetItemModel : BetItemModel
    {
        public Dictionary<int, int> ProgressValue { get; set; }
        public IList<IconIndex> StickyIndexes { get; set; }
        /// <summary>
        /// Single shared instance with bet 0, no progress and no sticky icons.
        /// </summary>
        public static readonly Slot321ProgressiveByBetItemModel Empty =
            new Slot321ProgressiveByBetItemModel(0, new Dictionary<int, int>(), new List<IconIndex>());


        public Slot321ProgressiveByBetItemModel(double betValue, Dictionary<int, int> progressValue,
            IList<IconIndex> stickyIndexes) : base(
            betValue)
        {
            ProgressValue = progressValue;
            StickyIndexes = stickyIndexes;
        }
    }
}
