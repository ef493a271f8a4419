/*
 * Shows and hides the "btn_jackpot" tooltip button by following state-machine events. The button
 * is shown when "EndOfFreeSpins" is entered or "Bonus" exits. It is hidden when "Bonus" is
 * entering and when "FreeSpinRecovery" or "FreeSpin" is entered. ShowOnStartCondition lets the
 * base component show the button at start only when the constructor flag allows it and the current
 * response has no free spins.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Components.InfoTooltip;

namespace TelmeRia.Slot.Slot.Slot283
{
    internal class Slot283InfoTooltipComponent: InfoTooltipComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly bool _isShowOnStart;

        protected override bool ShowOnStartCondition
        {
            // Both parts must hold; for example, with isShowOnStart true but two pending free
            // spins, this yields false.
            get => _isShowOnStart && _responseProvider.Current.FreeSpins.Count == 0;
        }

        public Slot283InfoTooltipComponent(ITouchAreaProvider touchAreaProvider, 
            IGameStateMachine<SpinResponse> stateMachine, 
            IResponseProvider<SpinResponse> responseProvider,
            bool isShowOnStart = false) 
            : base(touchAreaProvider, "btn_jackpot")
        {
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
            _isShowOnStart = isShowOnStart;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            _stateMachine.GetResponseState("EndOfFreeSpins").Entered += ShowButton;
            _stateMachine.GetResponseState("Bonus").Exited += ShowButton;
            // Uses Entering rather than Entered, so the button hides before the bonus state
            // finishes entering.
            _stateMachine.GetResponseState("Bonus").Entering += HideButton;
            _stateMachine.GetResponseState("FreeSpinRecovery").Entered += HideButton;
            _stateMachine.GetResponseState("FreeSpin").Entered += HideButton;
        }

        public override void Unsubscribe()
        {
            // Mirrors Subscribe handler for handler, so that every subscription is removed; the
            // base is unsubscribed last, the reverse of Subscribe's order.
            _stateMachine.GetResponseState("EndOfFreeSpins").Entered -= ShowButton;
            _stateMachine.GetResponseState("Bonus").Exited -= ShowButton;
            _stateMachine.GetResponseState("Bonus").Entering -= HideButton;
            _stateMachine.GetResponseState("FreeSpinRecovery").Entered -= HideButton;
            _stateMachine.GetResponseState("FreeSpin").Entered -= HideButton;

            base.Unsubscribe();
        }

        private void ShowButton()
        {
            SetButtonVisible(true);
        }

        private void HideButton()
        {
            SetButtonVisible(false);
        }
    }
}
