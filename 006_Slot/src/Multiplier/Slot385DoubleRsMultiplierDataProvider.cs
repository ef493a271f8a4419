/*
 * Builds multiplier data for each row of sticky icons on one side of the double respins. Positions
 * are split by X around 4: the "left" tag takes positions with X below 4 and any other tag takes
 * those with X above 4, so X equal to 4 belongs to neither side. For every row that holds at least
 * one multiplier icon, it multiplies the factors of those icons and pairs the product with the
 * row's remaining icons, keyed by the row's Y.
 */
using TelmeRia.Slot.Slot.Slot385.IconExtractor;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons.Ui;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.WinProcessors;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleRegularReSpinsWithMultiplier.Multiplier
{   
    public class Slot385DoubleRsMultiplierDataProvider
    {
        private readonly HashSet<int> _multiplierIcons;
        private readonly IStickyIconController _stickyIconController;
        private readonly IDictionary<int, int> _multiplierByIconId;

        public Slot385DoubleRsMultiplierDataProvider(IDictionary<int, int> multiplierByIconId, IStickyIconController stickyIconController)
        {
            _multiplierByIconId = multiplierByIconId;
            _stickyIconController = stickyIconController;
            // The keys of the icon-to-multiplier map decide which drawable indexes count as
            // multiplier icons.
            _multiplierIcons = new HashSet<int>(_multiplierByIconId.Keys.ToList());
        }

        public SortedDictionary<int, KeyValuePair<int, IList<IconIndex>>> GetData(string tag)
        {
            var result = new SortedDictionary<int, KeyValuePair<int, IList<IconIndex>>>(new ReverseComparer());
            var positionsByTag = GetIconsPositionBySlotSide(tag);

            foreach (var positionByYGroup in positionsByTag.GroupBy(i => i.Y))
            {
                var icons = positionByYGroup
                    .Select(p => _stickyIconController.GetIcon<Slot317StickyIconUiControl>(p).IconIndex).ToList();
                var simpleMultiplierIcons = icons.Where(i => !_multiplierIcons.Contains(i.DrawableIndex)).ToList();

                // Rows without any multiplier icon are left out of the result.
                if (simpleMultiplierIcons.Count == icons.Count)
                {
                    continue;
                }

                var bigMultiplierIcons = icons.Except(simpleMultiplierIcons).ToList();
                if (bigMultiplierIcons.IsNullOrEmpty())
                {
                    continue;
                }

                // Example: a row with multiplier icons worth 2 and 3 gets a factor of 1 × 2 × 3 =
                // 6, and that row's non-multiplier icons are stored beside it.
                var multiplier = bigMultiplierIcons.Aggregate(1, (r, x) => r * _multiplierByIconId[x.DrawableIndex]);

                result[positionByYGroup.Key] = new KeyValuePair<int, IList<IconIndex>>(multiplier, simpleMultiplierIcons);
            }
            
            return result;
        }

        public IList<Point> GetIconsPositionBySlotSide(string tag)
        {
            // Any tag other than "left", including null or a misspelled side, selects the
            // right-hand positions.
            return tag != "left" ? GetRightSlotPositions() : GetLeftIconsPositions();
        }

        private IList<Point> GetLeftIconsPositions()
        {
            return _stickyIconController.ExistingPositions.Where(p => p.X < 4).ToList();
        }

        private IList<Point> GetRightSlotPositions()
        {
            return _stickyIconController.ExistingPositions.Where(p => p.X > 4).ToList();
        }
    }
}
