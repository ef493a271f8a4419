/*
 * Switches the scene between regular play and free spins. It posts state machine events to the
 * regular slot, the free-spin reels, the jackpot and the top-slot darkening nodes, and turns the
 * reel engines on or off to match. Engine 0 follows the regular game and every other engine
 * follows free spins. The darkening level is chosen separately, from the active game zone.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot119.FreeSpins
{
    internal class Slot119SlotSwitcher
    {
        private readonly MultiReelEngines _multiReelEngines;

        protected readonly Slot119ProgressiveStateHelper StateHelper;

        private readonly ControlNode _rsSlot;
        private readonly ControlNode _fsReels;
        private readonly ControlNode _jackpot;
        protected readonly ControlNode FsDarkening;

        public Slot119SlotSwitcher(ContainerNode scene, MultiReelEngines multiReelEngines, Slot119ProgressiveStateHelper stateHelper)
        {
            StateHelper = stateHelper;

            _multiReelEngines = multiReelEngines;

            _jackpot = scene.FindById<ControlNode>("jackpot");
            _rsSlot = scene.FindById<ControlNode>("slot_0");
            _fsReels = scene.FindById<ControlNode>("free_spins_reels");
            FsDarkening = scene.FindById<ControlNode>("dimmed_top_slot");
        }

        /// <summary>
        /// Regular play sets all four nodes to default. Free spins hide the regular slot, show the
        /// reels and dim the jackpot, but leave the darkening to SwitchDarkening.
        /// </summary>
        public void SwitchEngines(SpinResponse response)
        {
            if (response.FreeSpins.Count == 0)
            {
                _rsSlot.PostStateMachineEvent("default");
                _fsReels.PostStateMachineEvent("default");
                FsDarkening.PostStateMachineEvent("default");
                _jackpot.PostStateMachineEvent("default");
            }
            else
            {
                _rsSlot.PostStateMachineEvent("hide");
                _fsReels.PostStateMachineEvent("show2");
                _jackpot.PostStateMachineEvent("dimmed");
            }
            EnableFreeSpinEngines(response.FreeSpins.Count > 0);
        }

        /// <summary>
        /// Zone 0 or 1 posts show_1, zone 2 posts show_2, and any other zone resets to default.
        /// Without free spins or zones nothing is posted, and the darkening stays as it was.
        /// </summary>
        public virtual void SwitchDarkening(SpinResponse current)
        {
            if (current == null || current.FreeSpins.Count == 0 || current.ActiveGameZones == null || current.ActiveGameZones.Count == 0)
            {
                return;
            }
            int activeReelEngine = current.ActiveGameZones[0];
            switch (activeReelEngine)
            {
                case 0:
                case 1:
                    FsDarkening.PostStateMachineEvent("show_1");
                    return;
                case 2:
                    FsDarkening.PostStateMachineEvent("show_2");
                    return;
            }
            FsDarkening.PostStateMachineEvent("default");
        }

        public virtual void OnEndOfProgressReached()
        {
            FsDarkening.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Engine 0 always gets the opposite flag from engines 1 and up.
        /// </summary>
        private void EnableFreeSpinEngines(bool enabled)
        {
            _multiReelEngines.ReelEngines[0].Active = !enabled;
            for (int i = 1; i < _multiReelEngines.EnginesCount; i++)
            {
                _multiReelEngines.ReelEngines[i].Active = enabled;
            }
        }
    }
}
