/*
 * Worker that chooses the next step after a free spins spin response. When the response marks
 * rising wild as triggered, it hands control to the free spins rising wild facade; otherwise it
 * starts the provider's action on the frame pulse. Both paths return their task without awaiting
 * it, so the caller awaits whichever path runs.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using Monosyne;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using Monosyne.Ext;
using TelmeRia.Slot.Slot.Slot332.FreeSpins;
using TelmeRia.Slot.Slot.Slot332.Model;

namespace TelmeRia.Slot.Slot.Slot332.Workers
{
    public class Slot332MakeRequestToFsStopWorker : IWorker
    {
        private readonly Slot332FsRisingWildControllerFacade _wildControllerFacade;
        private readonly ISlotActionProvider _actionProvider;
        private readonly IResponseProvider<Slot332MaasSpinModel> _responseProvider;
        private readonly IFramePulse _framePulse;

        public Slot332MakeRequestToFsStopWorker(
            Slot332FsRisingWildControllerFacade wildControllerFacade,
            ISlotActionProvider actionProvider,
            IResponseProvider<Slot332MaasSpinModel> responseProvider, 
            IFramePulse framePulse)
        {
            _wildControllerFacade = wildControllerFacade;
            _actionProvider = actionProvider;
            _responseProvider = responseProvider;
            _framePulse = framePulse;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Requires a current spin response with a non-null RisingWildModel.
            if (!_responseProvider.Current.RisingWildModel.IsTriggered)
            {
                return _framePulse.StartActionAsync(_actionProvider.GetAction(), token);
            }

            // The facade's task is returned directly, so its exceptions and cancellation reach the
            // caller unchanged.
            return _wildControllerFacade.ProcessAsync(token);
        }
    }
}
