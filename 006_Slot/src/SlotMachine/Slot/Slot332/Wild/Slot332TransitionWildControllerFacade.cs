/*
 * Runs the wild transition after a spin as three awaited steps in order. The fly-icons process
 * runs first, then the meters are re-highlighted for the current total feature value, and last the
 * provider's wild action starts on the frame pulse. All steps share one cancellation token, so
 * cancelling stops the chain at whichever step is running.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot332.FlyIcons;
using TelmeRia.Shared.Managers;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot332.Wild
{
    public class Slot332TransitionWildControllerFacade
    {
        private readonly Slot332FlyIconsProcessController _flyIconsProcessController;
        private readonly ISlotActionProvider _wildActionProvider;
        private readonly GameFeatureManager _featureManager;
        private readonly Slot332HighlightWildMeterController _highlightWildMeterController;
        private readonly IFramePulse _framePulse;

        public Slot332TransitionWildControllerFacade(
            Slot332FlyIconsProcessController flyIconsProcessController,
            ISlotActionProvider wildActionProvider,
            GameFeatureManager featureManager, 
            Slot332HighlightWildMeterController highlightWildMeterController, 
            IFramePulse framePulse)
        {
            _flyIconsProcessController = flyIconsProcessController;
            _wildActionProvider = wildActionProvider;
            _featureManager = featureManager;
            _highlightWildMeterController = highlightWildMeterController;
            _framePulse = framePulse;
        }

        public async Task TransitionProcessAsync(CancellationToken token)
        {
            await _flyIconsProcessController.FlyProcessAsync(token);
            // Highlighting does not start until the fly process task has completed, and it must
            // finish before the wild action starts.
            _highlightWildMeterController.HighlightIfNeed(_featureManager.TotalFeatureValue);
            await _framePulse.StartActionAsync(_wildActionProvider.GetAction(), token);
        }
    }
}
