/*
 * Narrows the sticky icon animation step to silver bag icons that carry a plus-one. It filters the
 * incoming positions by the configured icon id. It then hands each matching icon that the sticky
 * holder already contains to the wrapped processor as a one-element list, awaiting each call
 * before the next.
 */
using TelmeRia.Core.BaseGame;
using Monosyne.Ext;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons.IconProcessors
{
    public class Slot339SilverBagWithPlusSpinIconProcessorDecorator : IStickyIconProcessor
    {
        private readonly IStickyIconProcessor _iconProcessor;
        private readonly Slot339StickyIconsHolder _stickyIconsHolder;
        private readonly Slot339IconsConfig _iconsConfig;

        public Slot339SilverBagWithPlusSpinIconProcessorDecorator(
            IStickyIconProcessor iconProcessor, Slot339StickyIconsHolder stickyIconsHolder, Slot339IconsConfig iconsConfig
        )
        {
            _iconProcessor = iconProcessor;
            _stickyIconsHolder = stickyIconsHolder;
            _iconsConfig = iconsConfig;
        }

        public async Task RunIconAnimationsAsync(IEnumerable<IconIndex> iconIndexes, CancellationToken token)
        {
            //Collect only silver bag with plus one icons
            var plusOneSilverIcons = iconIndexes.Where(point => point.DrawableIndex == _iconsConfig.PlusOneSilverBagIconId);
            // Where is lazy, so this check enumerates the filter once and the loop below
            // enumerates it again. When no icon matches, the method returns and the wrapped
            // processor is never called.
            if (plusOneSilverIcons.IsNullOrEmpty())
            {
                return;
            }
            //Process it one by one
            foreach (var icon in plusOneSilverIcons.Where(indx => _stickyIconsHolder.ContainsIcon(indx.AsPoint())))
            {
                await _iconProcessor.RunIconAnimationsAsync(new List<IconIndex> {icon}, token);
            }
        }
    }
}
