/*
 * Prepares the reels when respins start. The frame switches to free-spin mode only if the current
 * response lists free spins. The sticky processor then pre-sticks icons and initialises its
 * counters. The work completes synchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot382.Workers
{
    internal class Slot382ReSpinStartFrameWorker : IWorker
    {
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly ISlot242StickyProcessor _stickyProcessor;
        private readonly Slot287FrameController _frame;

        public Slot382ReSpinStartFrameWorker(
            IResponseProvider<SpinResponse> spinResponse,
            ISlot242StickyProcessor stickyProcessor,
            Slot287FrameController frame)
        {
            _spinResponse = spinResponse;
            _stickyProcessor = stickyProcessor;
            _frame = frame;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // When the list is empty, the frame keeps whatever mode it already has.
            if (_spinResponse.Current.FreeSpins.Count > 0)
            {
                _frame.SetFreeSpinMode();
            }

            // Runs regardless of frame mode; icons are pre-stuck before the counters are
            // initialised.
            _stickyProcessor.PreStickIcons();
            _stickyProcessor.InitPigCounters();

            return Task.CompletedTask;
        }
    }
}
