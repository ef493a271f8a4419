/*
 * Extends the footer event sender so the footer's win and free spins count messages fit this
 * game's free spins flow. While free spins run, it listens to the make-request state's exit and
 * publishes a count update after each spin. A scatter result is handled separately from a plain
 * spin. It also publishes a win built from the free spins amount when the end-of-free-spins state
 * is entered, and it suppresses the base win message at the end of free spins or on a bonus
 * response.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.SlotEventSenders;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot291
{
    internal class Slot291FooterEventSenderComponent : FooterEventSenderComponent
    {
        protected readonly IGameStateMachine<SpinResponse> _stm;
        protected readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IEventPublisher _publisher;

        /// <summary>
        /// Records whether OnMakeRequestExited is attached, so repeated subscribe or unsubscribe
        /// calls do not add or remove the handler twice.
        /// </summary>
        private bool _isSubscribed;
        private readonly ICondition _isEndFs;

        public Slot291FooterEventSenderComponent(
            IGameStateMachine<SpinResponse> stm,
            IEventPublisher publisher,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _stm = stm;
            _publisher = publisher;
            _responseProvider = responseProvider;

            // Built once here and evaluated against the response provider each time it is checked.
            _isEndFs = new IsFreeSpinsEnd<SpinResponse>().WrapWithProvider(_responseProvider);
        }

        private void SendUpdateFreeSpinsCount()
        {
            SendUpdateFreeSpinsCount(_responseProvider.Current, _responseProvider.Previous);
        }

        protected override void SubscribeFreeSpins()
        {
            base.SubscribeFreeSpins();
            // On entry to the end-of-free-spins state, the parameterless SendWinMessage overload
            // publishes the free spins amount as the win.
            GameStateMachine.EndOfFreeSpins.Entered += SendWinMessage;
        }

        protected override void UnSubscribeFreeSpins()
        {
            base.UnSubscribeFreeSpins();
            GameStateMachine.EndOfFreeSpins.Entered -= SendWinMessage;
        }

        protected override void OnFreeSpinRecovery(SpinResponse current, SpinResponse previous)
        {
            // On recovery, the make-request listener is attached before the base recovery runs, so
            // spins that follow the recovery still update the count.
            SubscribeOnMakeRequest(true);
            base.OnFreeSpinRecovery(current, previous);
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            // The regular win message is skipped at the end of free spins and on bonus responses.
            // At the end of free spins, the win published on entering EndOfFreeSpins covers it
            // instead.
            if (_isEndFs.IsSatisfied() || current.IsBonus)
            {
                return;
            }

            base.SendWinMessage(current, previous);
        }
        
        private void SendWinMessage()
        {
            // Both arguments come from FreeSpinsAmount; the first is cast to long.
            _publisher.SendMessage(
                new SlotEvents.Win((long)_responseProvider.Current.FreeSpinsAmount, _responseProvider.Current.FreeSpinsAmount)
            );
        }

        protected void OnFreeSpinsEntered()
        {
            SubscribeOnMakeRequest(true);
            SendUpdateFreeSpinsCount(_stm.GetMakeRequest().CurrentResponse, _stm.GetMakeRequest().PreviousResponse);
        }

        protected void OnFreeSpinsEndEntered()
        {
            SubscribeOnMakeRequest(false);
        }

        private void SubscribeOnMakeRequest(bool value)
        {
            // The guard makes the method idempotent. For example, calling it with true twice
            // attaches the handler only once.
            if (_isSubscribed == value)
            {
                return;
            }

            if (value)
            {
                _stm.GetMakeRequest().ParamedExited += OnMakeRequestExited;
            }
            else
            {
                _stm.GetMakeRequest().ParamedExited -= OnMakeRequestExited;
            }

            _isSubscribed = value;
        }

        private void OnMakeRequestExited(SpinResponse current, SpinResponse previous)
        {
            // A non-scatter result takes the normal count update. A scatter publishes the previous
            // remaining count minus one against the previous total. For example, with 5 left out
            // of 10, the update is (4, 10).
            if (!current.IsScatter)
            {
                SendUpdateFreeSpinsCount(current, previous);
                return;
            }

            _publisher.SendMessage(new UpdateCount(previous.FreeSpins.Count - 1, previous.TotalFreeSpins));
        }
    }
}
