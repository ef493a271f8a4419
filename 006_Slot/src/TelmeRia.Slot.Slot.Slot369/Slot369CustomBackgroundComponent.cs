/*
 * Switches between the regular and free-spin backgrounds, and each switch also puts the character
 * controller into the matching idle state. Free-spin mode is entered through the FreeSpinsStarted
 * event from the aggregator. The regular background returns when the end-of-free-spins state is
 * exited. A parametered Scatter entry triggers ChangeBackground. Subscribe and Unsubscribe must be
 * called in pairs, because each one adds or removes the same listener and the same state-machine
 * handlers.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events.SkuGames;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Character;
using Slots.Common;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot369
{
    public class Slot369CustomBackgroundComponent : CustomBackgroundComponent, IListener<FreeSpinsStarted>
    {
        private readonly Slot369CharcaterController _characterController;
        private readonly IEventAggregator _eventAggregator;

        public Slot369CustomBackgroundComponent(Slot369CharcaterController characterController, IEventAggregator eventAggregator,  string backgroundId = "background",
            string regularBackground = "default", string freeSpinBackground = "fs", string respinBackground = "respin") : 
            base(backgroundId, regularBackground, freeSpinBackground, respinBackground)
        {
            _characterController = characterController;
            _eventAggregator = eventAggregator;
        }
        
        /// <summary>
        /// This handler reaches the overridden ShowFreeSpinBackground, so the character controller
        /// is updated as well.
        /// </summary>
        public void Handle(FreeSpinsStarted message)
        {
            ShowFreeSpinBackground();
        }
        
        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
            // Any Entered handler is removed before the Exited one is added, so the regular
            // background appears when free spins end is left, not when it is entered.
            GameStateMachine.EndOfFreeSpins.Entered -= ShowRegularBackground;
            GameStateMachine.EndOfFreeSpins.Exited += ShowRegularBackground;
            GameStateMachine.Scatter.ParamedEntered += ChangeBackground;
        }

        protected override void ShowRegularBackground()
        {
            base.ShowRegularBackground();
            // The base background changes first, then the character idles for the base game.
            _characterController.IdleForBaseGame();
        }
        
        protected override void ShowFreeSpinBackground()
        {
            base.ShowFreeSpinBackground();
            _characterController.IdleForFreeSpins();
        }

        public override void Unsubscribe()
        {
            // Without a state machine, the handler removal is skipped, but the aggregator listener
            // is still removed.
            if (GameStateMachine != null)
            {
                GameStateMachine.EndOfFreeSpins.Exited -= ShowRegularBackground;
                GameStateMachine.Scatter.ParamedEntered -= ChangeBackground;
            }
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }
    }
}
