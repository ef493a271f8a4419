/*
 * Ties background changes to game-state transitions. Entering game initialisation or a spin
 * request calls ChangeBackground with that state's parameter. Entering the end of free spins
 * restores the regular background. Subscribe attaches these three handlers and Unsubscribe
 * detaches them, skipping detachment when no state machine is set.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot401.Components
{
    public class Slot401CustomBackgroundComponent : CustomBackgroundComponent
    {
        /// <summary>
        /// The defaults name the background control and the regular, free spin and respin
        /// background names handed to the base class.
        /// </summary>
        public Slot401CustomBackgroundComponent(
            string backgroundId = "slot_ctrl",
            string regularBackground = "bg",
            string freeSpinBackground = "fs",
            string respinBackground = "rs")
            : base(
                backgroundId,
                regularBackground,
                freeSpinBackground,
                respinBackground)
        {
        }

        public override void Subscribe()
        {
            GameStateMachine.InitGame.ParamedEntering += this.ChangeBackground;
            GameStateMachine.MakeRequest.ParamedEntering += this.ChangeBackground;
            GameStateMachine.EndOfFreeSpins.Entered += this.ShowRegularBackground;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntering -= ChangeBackground;
                GameStateMachine.MakeRequest.ParamedEntering -= ChangeBackground;
                GameStateMachine.EndOfFreeSpins.Entered -= this.ShowRegularBackground;
            }
        }

        protected virtual void ShowRespinBackground()
        {
        }
    }
}
