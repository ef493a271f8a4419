/*
 * Worker step that adds the spin's win plus every frame change's win to the footer through the
 * calculator controller.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Data;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Workers
{
    public class Slot369WinAmountToFooterWorker : IWorker
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot369FrameStateProvider _stateProvider;
        private readonly IFooterWinAmountCalculatorController _totalWinController;

        public Slot369WinAmountToFooterWorker(
            IResponseProvider<SpinResponse> responseProvider,
            Slot369FrameStateProvider stateProvider,
            IFooterWinAmountCalculatorController totalWinController)
        {
            _responseProvider = responseProvider;
            _stateProvider = stateProvider;
            _totalWinController = totalWinController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            long winAmount = _responseProvider.Current.WinAmount;
            var frameState = _stateProvider.GetCurrentState();

            // When Changes is null only the response's win is added.
            if(frameState.Changes != null)
            {
                // E.g. a response win of 100 with changes of 40 and 60 adds 200.
                foreach(var change in frameState.Changes)
                {
                    winAmount += change.WinAmount;
                }
            }
            // The whole sum is added in one call, with the same 1000 argument the level handler
            // uses.
            return _totalWinController.AddAmountAsync(winAmount, 1000, token);
        }
    }
}
