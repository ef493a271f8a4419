/*
 * Hides the buy bonus button during bonus, scatter, free spins and respins, and shows it again
 * when they end, by attaching handlers to named game states. The button hides on Entered of Bonus,
 * Scatter and BeginFreeSpins and on Entering of BeginRespins. It shows again on Exited of
 * EndOfFreeSpins, EndOfRespins and Bonus. States are resolved in InitializeAsync and again in
 * Subscribe, so Subscribe also works without a prior InitializeAsync.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Slot.Components;
using Monosyne.Fsm;

namespace TelmeRia.Shared.Slot.BuyBonus.Button
{
    public class DefaultBuyBonusButtonVisibilityComponent : SlotComponent
    {
        private readonly IGameStateMachine _stateMachine;
        private readonly IBuyBonusButtonVisibilityController _bonusButtonVisibilityController;

        private BaseState _endOfFreeSpins;
        private BaseState _endOfReSpins;
        private BaseState _bonus;
        private BaseState _scatter;
        private BaseState _beginFreeSpins;
        private BaseState _beginReSpins;

        public DefaultBuyBonusButtonVisibilityComponent(IGameStateMachine stateMachine,
            IBuyBonusButtonVisibilityController bonusButtonVisibilityController)
        {
            _stateMachine = stateMachine;
            _bonusButtonVisibilityController = bonusButtonVisibilityController;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);
            InitializeStates();
        }

        public override void Subscribe()
        {
            base.Subscribe();
            InitializeStates();

            _bonus.Entered += HideButton;
            _scatter.Entered += HideButton;
            _beginFreeSpins.Entered += HideButton;
            // BeginRespins uses Entering rather than Entered, so the button hides before that
            // state has finished entering.
            _beginReSpins.Entering += HideButton;

            _endOfFreeSpins.Exited += ShowButton;
            _endOfReSpins.Exited += ShowButton;
            // Bonus hides the button on entry and shows it on exit, so a bonus round restores the
            // button by itself.
            _bonus.Exited += ShowButton;
        }

        public override void Unsubscribe()
        {
            // Handlers are removed from the state objects cached by the last InitializeStates
            // call, which are the ones Subscribe attached to.
            _bonus.Entered -= HideButton;
            _scatter.Entered -= HideButton;
            _beginFreeSpins.Entered -= HideButton;
            _beginReSpins.Entering -= HideButton;

            _endOfFreeSpins.Exited -= ShowButton;
            _endOfReSpins.Exited -= ShowButton;
            _bonus.Exited -= ShowButton;
        }

        private void InitializeStates()
        {
            _endOfFreeSpins = _stateMachine.GetState<BaseState>("EndOfFreeSpins");
            _endOfReSpins = _stateMachine.GetState<BaseState>("EndOfRespins");
            _bonus = _stateMachine.GetState<BaseState>("Bonus");
            _scatter = _stateMachine.GetState<BaseState>("Scatter");
            _beginFreeSpins = _stateMachine.GetState<BaseState>("BeginFreeSpins");
            _beginReSpins = _stateMachine.GetState<BaseState>("BeginRespins");
        }

        private void ShowButton()
        {
            _bonusButtonVisibilityController.ShowButton();
        }

        private void HideButton()
        {
            _bonusButtonVisibilityController.HideButton();
        }
    }
}
