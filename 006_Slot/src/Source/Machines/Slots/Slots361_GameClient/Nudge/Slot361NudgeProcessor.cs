/*
 * Composite action processor that hands each anticipation record to its child processors in the
 * order they were passed. It awaits each child in turn and checks cancellation before each one.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot361.Landing;
using TelmeRia.Slot.Slot.Slot361.Model;
using Slots.Common.Helpers;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot361.Nudge
{
    public class Slot361NudgeProcessor : ISlot361AnticipationActionProcessor
    {
        private readonly ISlot361AnticipationActionProcessor[] _processors;

        public Slot361NudgeProcessor(params ISlot361AnticipationActionProcessor[] processors)
        {
            _processors = processors;
        }

        public async Task ProcessAsync(Slot361AnticipationData data, CancellationToken token)
        {
            // Returns early only when all three hold: the type is not NUDGE, there is no position
            // and there is no jackpot id; any one of them present lets the record through.
            if (data.Type != Slot361AnticipationEnumeration.NUDGE && !data.Position.HasValue && !data.JackpotId.HasValue)
            {
                return;
            }

            foreach (var animationExecutor in _processors)
            {
                token.ThrowIfCancellationRequested();
                await animationExecutor.ProcessAsync(data, token).WithCancellation(token);
            }
        }
    }
}
