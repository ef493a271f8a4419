/*
 * Wraps another feature icon processor and hides the cash sticky icon at the feature position
 * while the wrapped async processing runs, then shows it again. The sync path passes straight
 * through and does not touch visibility.
 */
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons.Icon;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.TriggerIcon
{
    public class Slot290CashStickyIconFeatureIconProcessorDecorator : ISlot290FeatureIconProcessor
    {
        private readonly Slot290IconHolder<Slot290CashIconUiControl> _iconHolder;
        private readonly ISlot290FeatureIconProcessor _decoreeIconProcessor;

        public Slot290CashStickyIconFeatureIconProcessorDecorator(Slot290IconHolder<Slot290CashIconUiControl> iconHolder,
            ISlot290FeatureIconProcessor decoreeIconProcessor)
        {
            _iconHolder = iconHolder;
            _decoreeIconProcessor = decoreeIconProcessor;
        }

        public async Task ProcessFeatureIconAsync(Slot290IconFeatureDto data, CancellationToken token)
        {
            var icon = _iconHolder.GetIcon(data.IconPosition);
            // There may be no cash icon at this position; in that case nothing is hidden or
            // restored.
            if (icon != null)
            {
                icon.Hidden = true;
            }

            // The finally block shows the icon again even when the wrapped processing throws or is
            // cancelled.
            try
            {
                await _decoreeIconProcessor.ProcessFeatureIconAsync(data, token);
            }
            finally
            {
                if (icon != null)
                {
                    icon.Hidden = false;
                }
            }
        }

        public void ProcessFeatureIcon(Slot290IconFeatureDto data)
        {
            // Unlike the async path, the cash icon stays visible during this call.
            _decoreeIconProcessor.ProcessFeatureIcon(data);
        }
    }
}
