/*
 * Prepares the display as respins start. It switches the jackpot controller to respins mode and,
 * when the response holds free spins, puts the frame into free spin mode. It then pre-sticks
 * icons, sets up the pig counters and updates the jackpot values from the current response. All
 * calls are synchronous.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot242.Sticky;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using TelmeRia.Slot.Slot.Slot287.Jackpot;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot287.Workers {
    internal class Slot287ReSpinStartFrameWorker : IWorker {
        private readonly Slot287JackpotController _jackpotController;
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly ISlot242StickyProcessor _stickyProcessor;
        private readonly ISlot287JackpotUpdater _jackpotUpdater;
        private readonly Slot287FrameController _frame;

        public Slot287ReSpinStartFrameWorker(
            IResponseProvider<SpinResponse> spinResponse,
            Slot287JackpotController jackpotController,
            ISlot242StickyProcessor stickyProcessor,
            ISlot287JackpotUpdater jackpotUpdater,
            Slot287FrameController frame) {

            _spinResponse = spinResponse;
            _jackpotController = jackpotController;
            _stickyProcessor = stickyProcessor;
            _jackpotUpdater = jackpotUpdater;
            _frame = frame;
        }

        public Task DoWorkAsync(CancellationToken token) {
            _jackpotController.SetReSpinsMode();
            // Without free spins the frame keeps whatever mode it already has.
            if(_spinResponse.Current.FreeSpins.Count > 0) {
                _frame.SetFreeSpinMode();
            }
            // Pre-sticking runs before the counters are set up and the jackpot is updated, with -1
            // passed as the processor's argument.
            _stickyProcessor.PreStickIcons(-1);
            _stickyProcessor.InitPigCounters();
            // The jackpot updater receives the whole current response, not only a value taken from
            // it.
            _jackpotUpdater.UpdateJackpot(_spinResponse.Current);

            return Task.CompletedTask;
        }
    }
}
