/*
 * Chooses the slot background from spin responses. On entering the init-game and make-request
 * states it shows the free-spin background when the current response has respins or free spins,
 * and the regular one otherwise. On entering end-of-free-spins it shows the regular background.
 * ChangeToNewBackground applies the same choice on demand, for workers outside the state machine.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot382.Background
{
    public class Slot382CustomBackgroundComponent : CustomBackgroundComponent
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot382CustomBackgroundComponent(IResponseProvider<SpinResponse> responseProvider,
            string backgroundId = "background",
            string regularBackground = "default",
            string freeSpinBackground = "fs",
            string respinBackground = "respin") :
            base(backgroundId, regularBackground, freeSpinBackground, respinBackground)
        {
            _responseProvider = responseProvider;
        }

        /// <summary>
        /// Reads the current and previous responses from the provider at call time, so the choice
        /// reflects whichever response was stored last.
        /// </summary>
        public void ChangeToNewBackground()
        {
            ChangeBackground(_responseProvider.Current, _responseProvider.Previous);
        }

        public override void Subscribe()
        {
            GameStateMachine.InitGame.ParamedEntering += ChangeBackground;
            GameStateMachine.MakeRequest.ParamedEntering += ChangeBackground;
            GameStateMachine.EndOfFreeSpins.Entered += ShowRegularBackground;
        }

        public override void Unsubscribe()
        {
            // Skipped when no state machine is set, so calling Unsubscribe before Subscribe does
            // not throw.
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntering -= ChangeBackground;
                GameStateMachine.MakeRequest.ParamedEntering -= ChangeBackground;
                GameStateMachine.EndOfFreeSpins.Entered -= ShowRegularBackground;
            }
        }

        protected override void ChangeBackground(SpinResponse current, SpinResponse previous)
        {
            // Respins share the free-spin background here; the respin background passed to the
            // base constructor is not selected by this override.
            if (current.ReSpinCount > 0 || current.FreeSpins.Count > 0)
            {
                ShowFreeSpinBackground();
                return;
            }

            ShowRegularBackground();
        }
    }
}
