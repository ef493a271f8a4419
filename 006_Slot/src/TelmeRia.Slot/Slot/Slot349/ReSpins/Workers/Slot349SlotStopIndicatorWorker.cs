/*
 * At slot stop, updates the re-spin counter to one less than the response's ReSpinCount. For
 * example, a count of 2 shows "1" in singular form. A count of 1 shows "0" in the default state.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Indicator;

namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Workers
{
    public class Slot349SlotStopIndicatorWorker : IWorker
    {
        private readonly ISlot349ReSpinIndicatorController _indicatorController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot349SlotStopIndicatorWorker(ISlot349ReSpinIndicatorController indicatorController,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _indicatorController = indicatorController;
            _responseProvider = responseProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _indicatorController.UpdateReSpinsCounter(_responseProvider.Current.ReSpinCount - 1);

            return Task.CompletedTask;
        }
    }
}
