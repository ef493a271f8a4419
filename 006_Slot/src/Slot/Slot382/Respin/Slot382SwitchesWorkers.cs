/*
 * Two workers that switch the slot mode around respins. Each one first refreshes the background
 * from the current spin response. It then starts the switcher's action for the target mode on the
 * frame pulse and returns a task that completes with that action or ends on cancellation.
 * Switching to respins always targets RespinSlotMode. Switching back picks the free-spin mode when
 * the response still lists free spins, and the regular mode otherwise.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot382.Background;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot382.Respin
{
    public class Slot382SwitchFromRespinsWorker : IWorker
    {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly IActionSlotSwitcher _switcher;
        private readonly ISlotSwitcherConfig _config;
        private readonly IFramePulse _pulse;
        private readonly Slot382CustomBackgroundComponent _backgroundComponent;

        public Slot382SwitchFromRespinsWorker(
            IResponseProvider<SpinResponse> response,
            IActionSlotSwitcher switcher,
            ISlotSwitcherConfig config,
            IFramePulse pulse,
            Slot382CustomBackgroundComponent backgroundComponent)
        {
            _response = response;
            _switcher = switcher;
            _config = config;
            _pulse = pulse;
            _backgroundComponent = backgroundComponent;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Runs synchronously before the switch action is started, so the background is already
            // updated when the switch begins.
            _backgroundComponent.ChangeToNewBackground();
            // Example: a response with 3 entries in FreeSpins returns to FreeSpinSlotMode, while
            // an empty list returns to RegularSlotMode.
            var slotMode = _response.Current.FreeSpins.Count > 0
                ? _config.FreeSpinSlotMode
                : _config.RegularSlotMode;
            // The token goes both to the action start and to WithCancellation, so the returned
            // task can end on cancellation.
            return _pulse
                .StartActionAsync(_switcher.GetSwitchAction(slotMode), token)
                .WithCancellation(token);
        }
    }

    public class Slot382SwitchToRespinsWorker : IWorker
    {
        private readonly IActionSlotSwitcher _switcher;
        private readonly ISlotSwitcherConfig _config;
        private readonly IFramePulse _pulse;
        private readonly Slot382CustomBackgroundComponent _backgroundComponent;

        public Slot382SwitchToRespinsWorker(
            IActionSlotSwitcher switcher,
            ISlotSwitcherConfig config,
            IFramePulse pulse,
            Slot382CustomBackgroundComponent backgroundComponent)
        {
            _switcher = switcher;
            _config = config;
            _pulse = pulse;
            _backgroundComponent = backgroundComponent;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _backgroundComponent.ChangeToNewBackground();
            return _pulse
                .StartActionAsync(_switcher.GetSwitchAction(_config.RespinSlotMode), token)
                .WithCancellation(token);
        }
    }
}
