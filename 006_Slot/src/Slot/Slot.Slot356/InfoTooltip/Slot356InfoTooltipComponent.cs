/*
 * An info tooltip component whose button is hidden while respins begin or recover and shown again
 * when they end. Subscribe looks up three response states of the game state machine by name and
 * attaches handlers to their Entered events. Unsubscribe detaches them before calling the base.
 * Subscribe must run before Unsubscribe, since the state fields stay null until then.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Slot.Slot.Slot204.Jackpot;

namespace TelmeRia.Slot.Slot.Slot356.InfoTooltip
{
    internal class Slot356InfoTooltipComponent : Slot204JackpotTooltipComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        //Respins state
        private ResponseState<SpinResponse> _beginRespins;
        private ResponseState<SpinResponse> _recoveryRespins;
        private ResponseState<SpinResponse> _endRespins;

        protected override bool ShowOnStartCondition => false;

        protected override string TooltipId { get; } = "info_tooltip";
        protected override string ButtonId { get; } = "btn_info";

        public Slot356InfoTooltipComponent(
            ITouchAreaProvider touchAreaProvider,
            IGameStateMachine<SpinResponse> stateMachine,
            string buttonUpState = null,
            string buttonDisabledState = null) : base(touchAreaProvider, buttonUpState, buttonDisabledState)
        {
            _stateMachine = stateMachine;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            // These names are looked up in the state machine when Subscribe runs, so they must
            // match the names of its registered states.
            _beginRespins = _stateMachine.GetState<ResponseState<SpinResponse>>("BeginRespins");
            _recoveryRespins = _stateMachine.GetState<ResponseState<SpinResponse>>("RespinsRecovery");
            _endRespins = _stateMachine.GetState<ResponseState<SpinResponse>>("EndOfRespins");

            _beginRespins.Entered += HideButton;
            _recoveryRespins.Entered += HideButton;
            _endRespins.Entered += ShowButton;
        }

        /// <summary>
        /// Handlers are removed first and the base unsubscribes last, the reverse of the order in
        /// Subscribe.
        /// </summary>
        public override void Unsubscribe()
        {
            _beginRespins.Entered -= HideButton;
            _recoveryRespins.Entered -= HideButton;
            _endRespins.Entered -= ShowButton;

            base.Unsubscribe();
        }

        private void ShowButton() => SetButtonVisible(true);

        private void HideButton() => SetButtonVisible(false);
    }
}
