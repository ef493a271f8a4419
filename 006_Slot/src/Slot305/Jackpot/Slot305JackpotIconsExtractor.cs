/*
 * Collects the jackpot icons found across several engine view grids into one list ordered by
 * jackpot id.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;

namespace TelmeRia.Slot.Slot.Slot305.Jackpot
{
    internal class Slot305JackpotIconsExtractor : ISlot305JackpotIconsExtractor
    {
        private readonly JackpotIconsProvider _jackpotIconsProvider;

        public Slot305JackpotIconsExtractor(JackpotIconsProvider jackpotIconsProvider)
        {
            _jackpotIconsProvider = jackpotIconsProvider;
        }

        public IList<IconIndex> ExtractJackpotIcons(List<List<List<int>>> viewReels)
        {
            var jackpotIconsIds = _jackpotIconsProvider.JackpotIcons;
            // Matches from all engines are flattened before sorting. OrderBy is stable, so icons
            // with equal jackpot ids keep their engine order.
            var result = viewReels
                .Select(x => x.Find(jackpotIconsIds))
                .SelectMany(x => x)
                .OrderBy(x => _jackpotIconsProvider.GetJackpotId(x.DrawableIndex))
                .ToList();

            return result;
        }
    }
}
