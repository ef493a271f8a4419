/*
 * Switches modes through one activation controller per mode info, created in Initialize. Each
 * switch activates the target mode's controllers first and then deactivates the other controllers
 * that are still active. Initialize has to run before switching, because it is what fills
 * ActivationControllers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot280.SlotSwitcher
{

    internal class Slot280SlotSwitcher : SlotSwitcherBase
    {
        private readonly IList<Slot280SlotActivationInfo> _modeInfos;


        public Slot280SlotSwitcher(IList<Slot280SlotActivationInfo> modeInfos)
        {
            _modeInfos = modeInfos;
        }


        public override void Initialize()
        {
            foreach (var info in _modeInfos)
            {
                var activationController = new Slot280SlotActivationController(info.ModeId, info.Scenes, info.Engines, info.ActiveState, info.InactiveState, info.AnimActiveState,
                    info.AnimInactiveState);
                ActivationControllers.Add(activationController);
            }
        }

        public override async Task SwitchAsync(int mode, CancellationToken token)
        {
            try
            {
                // The two phases run one after the other, and the controllers within each phase
                // run in parallel. The new mode's engines and animation are turned on before the
                // old mode animates out.
                await Task.WhenAll(ActivationControllers.Where(x => x.Mode == mode).Select(x => x.ActivateAsync(token)));
                await Task.WhenAll(ActivationControllers.Where(x => x.Mode != mode && x.IsActive).Select(x => x.DeactivateAsync(token)));
            }
            catch (OperationCanceledException)
            {
                // Ignore
            }

            // Cancellation is swallowed above, so CurrentMode is set to the requested mode even
            // when the switch was cut short.
            CurrentMode = mode;
        }

    }

}
