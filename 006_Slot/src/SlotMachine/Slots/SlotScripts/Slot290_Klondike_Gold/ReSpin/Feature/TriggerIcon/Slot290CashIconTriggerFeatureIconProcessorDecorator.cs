/*
 * Wraps another feature icon processor and, after it finishes, fires the cash icon trigger at the
 * processed icon's position, in both the async and the sync path.
 */
namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.TriggerIcon
{
    using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons;
    using System.Threading;
    using System.Threading.Tasks;

    public class Slot290CashIconTriggerFeatureIconProcessorDecorator : ISlot290FeatureIconProcessor
    {
        private readonly Slot290CashIconTrigger _cashIconTrigger;
        private readonly ISlot290FeatureIconProcessor _decoree;


        public Slot290CashIconTriggerFeatureIconProcessorDecorator(Slot290CashIconTrigger cashIconTrigger,
            ISlot290FeatureIconProcessor decoree)
        {
            _cashIconTrigger = cashIconTrigger;
            _decoree = decoree;
        }

        public async Task ProcessFeatureIconAsync(Slot290IconFeatureDto data, CancellationToken token)
        {
            // The trigger runs only after the wrapped processor completes, so if that processor
            // throws or is cancelled, no trigger is fired.
            await _decoree.ProcessFeatureIconAsync(data, token);
            _cashIconTrigger.TriggerIcon(data.IconPosition);
        }

        public void ProcessFeatureIcon(Slot290IconFeatureDto data)
        {
            _decoree.ProcessFeatureIcon(data);
            _cashIconTrigger.TriggerIcon(data.IconPosition);
        }
    }
}
