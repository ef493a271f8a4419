/*
 * Switches a background scene node between regular, free-spin and respin looks by posting
 * state-machine event names to it as the game state machine moves. Initialize finds the node by a
 * breadth-first search of the slot scene for the configured id. Subscribe hooks the init-game and
 * make-request entering events, the end-of-free-spins entry and, only when the machine supports
 * respins, the end-of-respins entry. Initialize must run before any of these fire, because every
 * handler posts to _background.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.RespinsSlot;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Components
{
    public class CustomBackgroundComponent : SlotComponent
    {
        protected ControlNode _background;

        private readonly string _backgroundId;
        private readonly string _respinBackground;
        private readonly string _regularBackground;
        protected readonly string _freeSpinBackground;

        /// <summary>
        /// The three state names are posted unchanged to the background node, so they must match
        /// states defined on that node.
        /// </summary>
        public CustomBackgroundComponent(string backgroundId = "background",
            string regularBackground = "default", string freeSpinBackground = "fs", string respinBackground = "respin")
        {
            _respinBackground = respinBackground;
            _freeSpinBackground = freeSpinBackground;
            _regularBackground = regularBackground;

            _backgroundId = backgroundId;
        }

        public override void Initialize()
        {
            // Does not call base.Initialize, so subclasses relying on base initialization get none
            // from here.
            _background = MachineEnvironment.SlotScene.BfSearch<ControlNode>(_backgroundId);
        }


        public override void Subscribe()
        {
            base.Subscribe();

            GameStateMachine.InitGame.ParamedEntering += ChangeBackground;
            GameStateMachine.MakeRequest.ParamedEntering += ChangeBackground;
            GameStateMachine.EndOfFreeSpins.Entered += ShowRegularBackground;

            // The respin hook is added only when the machine implements the respins interface, and
            // Unsubscribe repeats the same check to remove it.
            if (GameStateMachine is IRespinsStateMachine<SpinResponse> machine)
            {
                machine.EndOfRespins.ParamedEntered += ChangeBackground;
            }
        }

        public override void Unsubscribe()
        {
            // The null check lets Unsubscribe run even when no state machine was ever assigned.
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntering -= ChangeBackground;
                GameStateMachine.MakeRequest.ParamedEntering -= ChangeBackground;
                GameStateMachine.EndOfFreeSpins.Entered -= ShowRegularBackground;

                if (GameStateMachine is IRespinsStateMachine<SpinResponse> machine)
                {
                    machine.EndOfRespins.ParamedEntered -= ChangeBackground;
                }
            }

            base.Unsubscribe();
        }

        /// <summary>
        /// Respins take priority over free spins. For example, ReSpinCount 2 with three free-spin
        /// entries shows the respin background. Only when both are zero or empty does the regular
        /// one show. The previous response is ignored.
        /// </summary>
        protected virtual void ChangeBackground(SpinResponse current, SpinResponse previous)
        {
            if (current.ReSpinCount > 0)
            {
                ShowRespinBackground();
            }
            else if (current.FreeSpins.Count > 0)
            {
                ShowFreeSpinBackground();
            }
            else
            {
                ShowRegularBackground();
            }
        }

        protected virtual void ShowRegularBackground()
        {
            _background.PostStateMachineEvent(_regularBackground);
        }

        protected virtual void ShowFreeSpinBackground()
        {
            _background.PostStateMachineEvent(_freeSpinBackground);
        }

        protected virtual void ShowRespinBackground()
        {
            _background.PostStateMachineEvent(_respinBackground);
        }
    }
}
