/*
 * Refreshes the jackpot progress display when the game state machine enters InitGame, by asking
 * the jackpots state controller to update. Subscribe attaches the handler and Unsubscribe detaches
 * it, so the two calls are paired.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot268.Jackpot;

namespace TelmeRia.Slot.Slot.Slot268.Jackpot.Progressive
{
    /// <summary>Shows the jackpots' progress of the start response as the game starts.</summary>
    public class Slot268JackpotInitComponent : SlotComponent
    {
        private readonly Slot268JackpotsStateController _stateController;

        public Slot268JackpotInitComponent(Slot268JackpotsStateController stateController)
        {
            _stateController = stateController;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.ParamedEntered += OnInitGame;
        }

        public override void Unsubscribe()
        {
            // The null check lets Unsubscribe run when no state machine is set; it then only calls
            // the base.
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.ParamedEntered -= OnInitGame;
            }

            base.Unsubscribe();
        }

        /// <summary>
        /// Both responses are ignored. The state controller reads the progressive states through
        /// its data provider instead.
        /// </summary>
        private void OnInitGame(SpinResponse current, SpinResponse previous)
        {
            _stateController.Update();
        }
    }
}
