/*
 * Wraps a jackpot icon processor so that, once the jackpot icon at a position is processed, any
 * cash prize already on that cell is merged into it. Both the async and the sync paths merge after
 * the inner call.
 */
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.API.Model.Machine.Jackpot;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.JackpotStickyIcons;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashJackpotStickyIcon
{
    public class Slot290JackpotCashIconProcessorDecorator : ISlot290JackpotIconProcessor
    {
        private readonly Slot290CashJackpotIconMergeProcessor _iconMergeProcessor;

        private readonly ISlot290JackpotIconProcessor _decoree;

        public Slot290JackpotCashIconProcessorDecorator(Slot290CashJackpotIconMergeProcessor iconMergeProcessor, ISlot290JackpotIconProcessor decoree)
        {
            _iconMergeProcessor = iconMergeProcessor;
            _decoree = decoree;
        }

        public async Task ProcessIconAsync(Point position, JackpotOnGameFieldMessage jackpot, CancellationToken token)
        {
            await _decoree.ProcessIconAsync(position, jackpot, token);
            // Merging after the await ensures the jackpot icon is already in its holder when
            // MergeIcons looks for it.
            _iconMergeProcessor.MergeIcons(position);
        }

        public void ProcessIcon(Point position, JackpotOnGameFieldMessage jackpot)
        {
            _decoree.ProcessIcon(position, jackpot);
            _iconMergeProcessor.MergeIcons(position);
        }
    }
}
