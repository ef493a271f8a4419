/*
 * Limits the shared footer event sender so that win and decelerate messages go out only when no
 * free spins are involved. InitializeAsync looks up three transitions into RegularSpin, from
 * Walking and from the two out-of-bounds option states, and sends a win message when each one
 * finishes. The free-spin state's ParamedExited event does the same through the win-amount hooks.
 * Each send reads the provider's current and previous responses at the moment it fires.
 */
namespace TelmeRia.Slot.Slot.Slot310.Footer
{
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
    using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
    using TelmeRia.Shared.Slot.SlotEventSenders;
    using System.Threading;
    using System.Threading.Tasks;

    public class Slot310FooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private IResponseTransition<SpinResponse> _walkingToRegularSpin;
        private IResponseTransition<SpinResponse> _walkingToOutOfBoundSave;
        private IResponseTransition<SpinResponse> _walkingToOutOfBoundNotSave;

        public Slot310FooterEventSenderComponent(
            IResponseProvider<SpinResponse> responseProvider,
            IGameStateMachine<SpinResponse> stateMachine)
        {
            _responseProvider = responseProvider;
            _stateMachine = stateMachine;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);

            // All three are fetched as StopToRegularSpin transitions. Unsubscribe detaches from
            // these fields without a null check, so InitializeAsync must have run first.
            _walkingToRegularSpin = _stateMachine.GetTransition<StopToRegularSpin<SpinResponse>>("Walking", "RegularSpin");
            _walkingToOutOfBoundSave = _stateMachine.GetTransition<StopToRegularSpin<SpinResponse>>("OutOfBoundsSavedOption", "RegularSpin");
            _walkingToOutOfBoundNotSave = _stateMachine.GetTransition<StopToRegularSpin<SpinResponse>>("OutOfBoundsNotSavedOption", "RegularSpin");
            _walkingToRegularSpin.Finished += SendWinMessage;
            _walkingToOutOfBoundSave.Finished += SendWinMessage;
            _walkingToOutOfBoundNotSave.Finished += SendWinMessage;
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            _walkingToRegularSpin.Finished -= SendWinMessage;
            _walkingToOutOfBoundSave.Finished -= SendWinMessage;
            _walkingToOutOfBoundNotSave.Finished -= SendWinMessage;
        }

        protected override void SubscribeWinAmount()
        {
            _stateMachine.GetFreeSpin().ParamedExited += SendWinMessage;
        }

        protected override void UnSubscribeWinAmount()
        {
            _stateMachine.GetFreeSpin().ParamedExited -= SendWinMessage;
        }

        protected override void SendDecelerateMessage()
        {
            // The decelerate message is sent only when the current response has zero free spins.
            if (_responseProvider.Current.FreeSpins.Count == 0)
            {
                base.SendDecelerateMessage();
            }
        }

        /// <summary>
        /// This parameterless overload lets the method be attached to the transition and state
        /// events.
        /// </summary>
        private void SendWinMessage()
        {
            SendWinMessage(_responseProvider.Current, _responseProvider.Previous);
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            // Both responses must have no free spins. A spin whose response awards free spins
            // (current count above 0) sends nothing, and neither does the next spin after a
            // response that had them (previous count above 0).
            if (current.FreeSpins.Count == 0 && previous.FreeSpins.Count == 0)
            {
                base.SendWinMessage(current, previous);
            }
        }
    }
}
