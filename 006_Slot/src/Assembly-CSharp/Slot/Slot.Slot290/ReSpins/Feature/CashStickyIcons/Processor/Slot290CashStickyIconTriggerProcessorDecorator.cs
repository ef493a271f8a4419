/*
 * Wraps a sticky icon processor so that, once the inner processing of a position finishes, the
 * cash icon at that position is triggered. This makes it eligible for the payout effects.
 */
using System.Threading;
using Monosyne;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons
{
    public class Slot290CashStickyIconTriggerProcessorDecorator : ISlot290StickyIconProcessor
    {
        private readonly Slot290CashIconTrigger _cashIconTrigger;
        private readonly ISlot290StickyIconProcessor _decoree;

        public Slot290CashStickyIconTriggerProcessorDecorator(Slot290CashIconTrigger cashIconTrigger, ISlot290StickyIconProcessor decoree)
        {
            _cashIconTrigger = cashIconTrigger;
            _decoree = decoree;
        }

        public async Task ProcessIconAsync(Point position, CancellationToken token)
        {
            await _decoree.ProcessIconAsync(position, token);
            // Triggering after the inner await ensures any cash icon placed by the inner processor
            // is already in its holder.
            _cashIconTrigger.TriggerIcon(position);
        }
    }
}
