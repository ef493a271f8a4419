/*
 * Plays the sticky win animation and then waits the configured pause before respins end. Both
 * steps run as one sequence on the frame pulse, so the returned task covers the whole span.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using TelmeRia.Slot.Slot.Slot287.Config;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot287.Workers {
    internal class Slot287StickyWinWorker : Shared.Slot.WorkersInfra.Workers.IWorker {
        private readonly ISlot242StickyProcessor _processor;
        private readonly Slot287RespinsConfig _config;
        private readonly IFramePulse _pulse;

        public Slot287StickyWinWorker(
            ISlot242StickyProcessor processor, 
            IFramePulse pulse, 
            Slot287RespinsConfig config) {

            _processor = processor;
            _config = config;
            _pulse = pulse;
        }

        public Task DoWorkAsync(CancellationToken token) {
            // When the processor has no win animation, a zero-length empty action takes its place,
            // so the delay still runs.
            var winAction = _processor.GetWinAnimation() ?? new EmptyIntervalAction(0);
            // The delay starts only after the win animation finishes.
            var sequence = new SequenceInterval(
                winAction,
                new DelayAction((float)_config.DelayBeforeRespinsEnd)
            );

            return _pulse.StartActionAsync(sequence, token)
                .WithCancellation(token);
        }
    }
}
