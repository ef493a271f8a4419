/*
 * For each sticky icon position held by the renderer controller, computes a combined multiplier
 * from the multiplier icons at that position and lists the remaining non-multiplier icons.
 * Multiplier values come from the map of icon id to multiplier. The keys of that map form the set
 * that decides which icons count as multipliers.
 */
using TelmeRia.Slot.Slot.Slot385.IconExtractor;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.WinProcessors
{
    internal class Slot385ReSpinMultiplierDataProvider
    {
        private readonly ISlot317StickyIconRendererController _stickyIconRendererController;
        private readonly HashSet<int> _multiplierIcons;
        private readonly IDictionary<int, int> _multiplierByIconId;

        public Slot385ReSpinMultiplierDataProvider(
            IDictionary<int, int> multiplierByIconId,
            ISlot317StickyIconRendererController stickyIconRendererController)
        {
            _multiplierByIconId = multiplierByIconId;
            _stickyIconRendererController = stickyIconRendererController;
            _multiplierIcons = new HashSet<int>(_multiplierByIconId.Keys.ToList());
        }

        /// <summary>
        /// Positions with no multiplier icon are skipped. For the rest, the multipliers are
        /// multiplied together starting from 1, so icons worth 2 and 3 give 6. Each result pairs
        /// that product, as Key, with the non-multiplier icons, as Value. Results are keyed by
        /// position and sorted with ReverseComparer.
        /// </summary>
        public SortedDictionary<int, KeyValuePair<int, IList<IconIndex>>> GetData()
        {
            var result = new SortedDictionary<int, KeyValuePair<int, IList<IconIndex>>>(new ReverseComparer());
            foreach (var existingPositionPair in _stickyIconRendererController.ExistingPosition)
            {
                var iconIndexes = existingPositionPair.Value;
                var nonMultiplierIconIndexes = iconIndexes.Where(i => !_multiplierIcons.Contains(i.DrawableIndex))
                    .ToList();
                if (nonMultiplierIconIndexes.Count == iconIndexes.Count)
                {
                    continue;
                }

                var multiplierIconIndexes = iconIndexes.Except(nonMultiplierIconIndexes).ToList();
                if (multiplierIconIndexes.IsNullOrEmpty())
                {
                    continue;
                }

                var multiplier = multiplierIconIndexes
                    .Aggregate(1, (r, x) => r * _multiplierByIconId[x.DrawableIndex]);

                result[existingPositionPair.Key] =
                    new KeyValuePair<int, IList<IconIndex>>(multiplier, nonMultiplierIconIndexes);
            }

            return result;
        }
    }
}
