/*
 * Switches the reel background node "reel_bg_0" between its free-spins and default looks by
 * posting events to that node's scene state machine. Entering the Scatter state with a response
 * shows the free-spins look when free spins remain and the default look otherwise. Entering
 * EndOfFreeSpins always posts the default look. Initialize subscribes both handlers and
 * Unsubscribe removes the same pair.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using Monosyne.Ext;

namespace TelmeRia.Shared.Slot.Components.Background
{
    /// <summary>
    /// Bg change of the FS mode occurs at the Entered event of the Scatter GameState
    /// <remark>Normal Background mode is changed on Entered event of the Scatter and EndOfFreeSpins States</remark>
    /// </summary>
    class FreeSpinsBackgroundChangeOnEnteredComponent : SlotComponent
    {
        private Monosyne.Scene.V3.ControlNode _bg;

        public override void Initialize()
        {
            base.Initialize();
            // The node is looked up once and cached, and both show and hide post events to this
            // cached reference.
            _bg = MachineEnvironment.SlotScene.BfSearch<Monosyne.Scene.V3.ControlNode>("reel_bg_0");

            GameStateMachine.Scatter.ParamedEntered += ScatterOnParamedEntered;
            GameStateMachine.EndOfFreeSpins.Entered += HideFreeSpinsBg;
        }

        protected virtual void ScatterOnParamedEntered(SpinResponse current, SpinResponse previous)
        {
            // A null current response leaves the background unchanged.
            if (current != null)
            {
                // For example, a count of 10 posts "fs" and a count of 0 posts "default".
                if (current.FreeSpins.Count > 0)
                {
                    ShowFreeSpinsBg();
                }
                else
                {
                    HideFreeSpinsBg();
                }
            }
        }

        protected virtual void ShowFreeSpinsBg()
        {
            _bg.PostStateMachineEvent("fs");
        }

        protected virtual void HideFreeSpinsBg()
        {
            _bg.PostStateMachineEvent("default");
        }

        public override void Unsubscribe()
        {
            // This guards the case where the state machine was never set, so there is nothing to
            // detach.
            if (GameStateMachine != null)
            {
                GameStateMachine.Scatter.ParamedEntered -= ScatterOnParamedEntered;
                GameStateMachine.EndOfFreeSpins.Entered -= HideFreeSpinsBg;
            }
            base.Unsubscribe();
        }
    }
}
