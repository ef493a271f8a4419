/*
 * Starts free spins by running two animations at once. One is the scatter action from the injected
 * provider, played through the frame pulse; the other is the wild meter's win sequence for the
 * free-spin mode id in the current spin response. The returned task completes when both have
 * finished, and one token cancels both.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot332.Model;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot332.FreeSpins
{
    public class Slot332FreeSpinsStartController
    {
        private readonly ISlotActionProvider _scatterAnimationProvider;
        private readonly IFramePulse _framePulse;
        private readonly Slot332FreeSpinsWildMeterController _wildMeterController;
        private readonly IResponseProvider<Slot332MaasSpinModel> _responseProvider;

        public Slot332FreeSpinsStartController(ISlotActionProvider scatterAnimationProvider, IFramePulse framePulse, Slot332FreeSpinsWildMeterController wildMeterController, IResponseProvider<Slot332MaasSpinModel> responseProvider)
        {
            _scatterAnimationProvider = scatterAnimationProvider;
            _framePulse = framePulse;
            _wildMeterController = wildMeterController;
            _responseProvider = responseProvider;
        }
        public Task StartFreeSpinAsync(CancellationToken token)
        {
            // Task.WhenAll waits for both tasks even if one faults. The cast throws
            // InvalidCastException if the provider's action is not an AbstractAction.
            return Task.WhenAll(
                _framePulse.StartActionAsync((AbstractAction)_scatterAnimationProvider.GetAction(), token),
                _wildMeterController.WinAsync(_responseProvider.Current.FreeSpinModeId, token)
            );
        }
    }
}
