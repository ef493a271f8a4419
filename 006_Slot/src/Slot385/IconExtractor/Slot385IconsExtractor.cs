/*
 * Locates scatter multiplier, cash and jackpot icons across a set of view reel grids and turns
 * cash icons into a win per line. The outer index of viewReels is written into each found icon as
 * its line, and results are grouped on that line. A line's cash win is the sum of each icon's
 * price times the feature value, multiplied by the product of the multiplier icons on the same
 * line. For example, cash prices 2 and 3 with feature value 10 give 50, and multipliers 2 and 3 on
 * that line raise it to 300.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot317.Config;
using TelmeRia.Slot.Slot.Slot317.Jackpot;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot385.IconExtractor
{
    internal class Slot385IconsExtractor : Slot317IconsExtractor
    {
        private readonly IList<int> _scatMultiplierIconIds;
        private readonly IDictionary<int, int> _multiplierByIconId;

        public Slot385IconsExtractor(IList<int> allStickyIconsIds, IList<int> stickyIconsIds, IList<int> scatMultiplierIconIds,IDictionary<int, int> multiplierByIconId, Slot317BonusReelConfig bonusReelConfig, GameFeatureManager betManager, IStartGameResponseProvider startGameResponseProvider, JackpotIconsProvider jackpotIconsProvider) : base(allStickyIconsIds, stickyIconsIds, bonusReelConfig, betManager, startGameResponseProvider, jackpotIconsProvider)
        {
            _scatMultiplierIconIds = scatMultiplierIconIds;
            _multiplierByIconId = multiplierByIconId;
        }

        public IList<IconIndex> ExtractScatMultiplierIconsWithPosition(List<List<List<int>>> viewReels)
        {
            var res = new List<IconIndex>();
            for (int i = 0; i < viewReels.Count; i++)
            {
                // The grid index i replaces the line of each match, so icons from different grids
                // land on different lines.
                res.AddRange(viewReels[i].Find(_scatMultiplierIconIds).Select(iconIndex =>
                    new IconIndex(iconIndex.Reel, i, iconIndex.DrawableIndex, true)));
            }

            return res;
        }

        public Dictionary<int, int> ExtractScatMultiplierIconsWithPositionByLines(List<List<List<int>>> viewReels)
        {
            var grouping = ExtractScatMultiplierIconsWithPosition(viewReels).GroupBy(i => i.Line);

            var res = new Dictionary<int, int>();
            foreach (var stickyIconsByRows in grouping)
            {
                // The product starts at 1. It throws KeyNotFoundException if a found icon id has
                // no entry in the multiplier map.
                res[stickyIconsByRows.Key] = stickyIconsByRows.Aggregate(1, (r, x) => r * _multiplierByIconId[x.DrawableIndex]);
            }

            return res;
        }
        
        public IList<IconIndex> ExtractCashIconsWithPosition(List<List<List<int>>> viewReels)
        {
            var res = new List<IconIndex>();
            for (int i = 0; i < viewReels.Count; i++)
            {
                res.AddRange(viewReels[i].Find(StickyIconsIds).Select(iconIndex =>
                    new IconIndex(iconIndex.Reel, i, iconIndex.DrawableIndex, true)));
            }

            return res;
        }

        public List<IconIndex> ExtractJackpotIconsWithPosition(List<List<List<int>>> viewReels)
        {
            var res = new List<IconIndex>();
            
            for (int i = 0; i < viewReels.Count; i++)
            {
                res.AddRange(viewReels[i].Find(JackpotIconsProvider.JackpotIcons).Select(iconIndex =>
                    new IconIndex(iconIndex.Reel, i, iconIndex.DrawableIndex, true)));
            }

            return res;
        }
        
        public Dictionary<int, double> GetWinFromCashIconsWithMultiplierByLines(List<List<List<int>>> viewReels)
        {
            var multipliersByLine = ExtractScatMultiplierIconsWithPositionByLines(viewReels);
            
            // Only lines holding cash icons get an entry, so a line with multipliers but no cash
            // icons adds nothing.
            var grouping = ExtractCashIconsWithPosition(viewReels).GroupBy(g => g.Line);

            var res = new Dictionary<int, double>();
            foreach (var line in grouping)
            {
                double sum = line.Sum(i => StartGameResponseProvider.Response.GetIconPrice(i.DrawableIndex) * BetManager.FeatureValue);
                if (multipliersByLine.TryGetValue(line.Key, out var iconWinMultiplier))
                {
                    res[line.Key] = sum * iconWinMultiplier;
                }
                else
                {
                    // Without multiplier icons on the line, the plain cash sum is kept.
                    res[line.Key] = sum;
                }
            }
            
            return res;
        }
        
        public double GetWinFromCashIconsWithMultiplier(List<List<List<int>>> viewReels)
        {
            // This returns 0 when no cash icons are found.
            return GetWinFromCashIconsWithMultiplierByLines(viewReels).Sum(kV => kV.Value);
        }
    }
}
