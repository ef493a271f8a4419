/*
 * Decides when footer win messages and counter messages go out around re-spins, extending the
 * Slot291 sender. The constructor resolves three named conditions, and the handlers read the
 * current spin from the shared response provider. Regular win messages are held back while
 * re-spins are active or another re-spin session is pending. OnRespinsToFreeSpins sends the base
 * win message once the re-spins end condition holds.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Slot.Slot291;
using Monosyne.Events;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot320.Footer
{
    internal class Slot320FooterEventSenderComponent : Slot291FooterEventSenderComponent
    {
        private readonly ICondition _hasNextRsSession;
        private readonly ICondition _endOfReSpins;
        private readonly IResponseCondition<SpinResponse> _isRespins;

        public Slot320FooterEventSenderComponent(IConditionProvider conditionProvider,
            IGameStateMachine<SpinResponse> stm, IEventPublisher publisher,
            IResponseProvider<SpinResponse> responseProvider) : base(stm, publisher, responseProvider)
        {
            _hasNextRsSession = conditionProvider.GetCondition<ICondition>("HasNextReSpinsSession");
            _endOfReSpins = conditionProvider.GetCondition<ICondition>("IsReSpinsEnd");
            _isRespins = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpinsMode");
        }

        private void OnStopToBeginReSpins(Event e)
        {
            // A counter update is sent only when free spins remain. With 5 remaining and a
            // multiplier of 1, it publishes 4 as the current count and 2 as the multiplier, and
            // passes the total through unchanged.
            if (_responseProvider.Current.FreeSpins.Count > 0)
            {
                MachineEnvironment.EventAggregator.SendMessage(new TelmeRia.Core.EventArgs.FreeSpins.UpdateCount(
                    _responseProvider.Current.FreeSpins.Count - 1,
                    _responseProvider.Current.TotalFreeSpins,
                    _responseProvider.Current.IncreasingFreeSpinMultiplier + 1));
            }
        }

        private void OnEndOfReSpinsExited()
        {
            // Free-spin entry runs only when no further re-spin session follows and free spins
            // remain.
            if (!_hasNextRsSession.IsSatisfied() && _responseProvider.Current.FreeSpins.Count > 0)
            {
                OnFreeSpinsEntered();
            }
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            if (!_hasNextRsSession.IsSatisfied() && !_isRespins.IsSatisfied(current, previous))
                base.SendWinMessage(current, previous);
        }

        private void OnRespinsToFreeSpins(SpinResponse obj)
        {
            if (_endOfReSpins.IsSatisfied())
            {
                base.SendWinMessage(_responseProvider.Current, _responseProvider.Previous);
            }
        }
    }
}
