/*
 * Wraps another IStickyIconProcessor so that it runs once per stuck plus-one gold bag. Indexes are
 * filtered by PlusOneGoldenBagIconId, then to positions the sticky holder has. Each remaining
 * index is handed to the inner processor on its own, and each call is awaited before the next one
 * starts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons.IconProcessors;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons
{
    public class Slot339GoldBagWithPlusSpinIconProcessorDecorator : IStickyIconProcessor
    {
        private readonly IStickyIconProcessor _iconProcessor;
        private readonly Slot339StickyIconsHolder _stickyIconsHolder;
        private readonly Slot339IconsConfig _iconsConfig;

        public Slot339GoldBagWithPlusSpinIconProcessorDecorator(IStickyIconProcessor iconProcessor,
            Slot339StickyIconsHolder stickyIconsHolder,
            Slot339IconsConfig iconsConfig)
        {
            _iconProcessor = iconProcessor;
            _stickyIconsHolder = stickyIconsHolder;
            _iconsConfig = iconsConfig;
        }

        public async Task RunIconAnimationsAsync(IEnumerable<IconIndex> iconIndexes, CancellationToken token)
        {
            var filteredIconIndexes = iconIndexes.Where(point => point.DrawableIndex == _iconsConfig.PlusOneGoldenBagIconId);

            // Returns early when no plus-one gold bag is present, before any holder lookup.
            if (filteredIconIndexes.IsNullOrEmpty())
            {
                return;
            }
            
            var filteredByPosistionIconIndexes = filteredIconIndexes
                .Where(indx => _stickyIconsHolder.ContainsIcon(indx.AsPoint()));
            
            foreach (var iconIndex in filteredByPosistionIconIndexes)
            {
                // A one-item list makes the inner processor apply its own filters to just this
                // index.
                await _iconProcessor.RunIconAnimationsAsync(new List<IconIndex> {iconIndex}, token);
            }
        }
    }
}
