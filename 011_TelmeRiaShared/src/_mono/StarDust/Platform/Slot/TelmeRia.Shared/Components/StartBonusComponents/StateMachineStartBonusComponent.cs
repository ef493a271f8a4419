/*
 * Routes the game state machine's Bonus and BonusRecovery state entries into the bonus launchers
 * and resumes through the state machine instead of the reel logic. Both variants subscribe after
 * the base, so the reel game events stay hooked as well. Subscribe uses GameStateMachine, so
 * InitializeStateMachine must run before it. The popup variant removes its state handlers before
 * the base unsubscribes; the plain variant removes them after.
 */
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.Machines;

namespace TelmeRia.Slot.Components
{
    internal class StateMachineStartBonusComponent : StartBonusComponent
    {
        public StateMachineStartBonusComponent(Slots.Common.Slot.IGameService gameService, bool isClearScreen = true)
            : base(gameService, isClearScreen)
        {
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.Bonus.Entered += OnBonus;
            GameStateMachine.BonusRecovery.Entered += OnBonusRecovery;
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            // GameStateMachine is null when InitializeStateMachine never ran, so removal is
            // skipped in that case.
            if (GameStateMachine != null)
            {
                GameStateMachine.Bonus.Entered -= OnBonus;
                GameStateMachine.BonusRecovery.Entered -= OnBonusRecovery;
            }
        }

        protected override void ResumeSlot(bool bonusGameCompleted)
        {
            // Marks the recovery state's current response as still in bonus when the bonus did not
            // complete, then hands control back to the state machine.
            GameStateMachine.BonusRecovery.CurrentResponse.IsBonus = !bonusGameCompleted;
            GameStateMachine.Resume();
        }
    }

    internal class StateMachineStartBonusWithRestorePopupComponent : StartBonusWithRestorePopupComponent
    {
        public StateMachineStartBonusWithRestorePopupComponent(Slots.Common.Slot.IGameService gameService,
            bool isClearScreen = true) : base(gameService, isClearScreen)
        {
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.Bonus.Entered += OnBonus;
            GameStateMachine.BonusRecovery.Entered += OnBonusRecovery;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.Bonus.Entered -= OnBonus;
                GameStateMachine.BonusRecovery.Entered -= OnBonusRecovery;
            }

            base.Unsubscribe();
        }
        protected override void ResumeSlot(bool bonusGameCompleted)
        {
            // Also runs after each looped round ends with a state that has no bonus, always with
            // true, so IsBonus becomes false.
            GameStateMachine.BonusRecovery.CurrentResponse.IsBonus = !bonusGameCompleted;
            GameStateMachine.Resume();
        }
    }
}
