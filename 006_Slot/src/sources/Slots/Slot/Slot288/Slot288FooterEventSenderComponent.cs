/*
 * Sends footer messages for win amounts and free-spin counts. SubscribeFreeSpins hooks the
 * free-spin states. Leaving BeginFreeSpins, or entering FreeSpinRecovery, attaches a handler to
 * MakeRequest's exit. Entering EndOfFreeSpins, or calling UnSubscribeFreeSpins, detaches that
 * handler, and a flag keeps it attached at most once. On each MakeRequest exit, a non-scatter spin
 * goes through the base count sender. A scatter spin instead publishes the previous response's
 * remaining count minus one.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions.Infra;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.RespinsSlot.Transitions;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using Slots.Common;
using Monosyne.Events;

namespace TelmeRia.Slot.Slot.Slot288
{
    using STM = IGameStateMachine<SpinResponse>;

    internal class Slot288FooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly STM _stm;
        private readonly IEventPublisher _publisher;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        /// <summary>
        /// True while OnMakeRequestExited is attached to MakeRequest.ParamedExited; only
        /// SubscribeOnMakeRequest reads or changes it.
        /// </summary>
        private bool _isSubscribed;

        private readonly ResponseTransition<SpinResponse> _expandedToBeginRs;
        private readonly ResponseTransition<SpinResponse> _expandedToBeginFs;
        private readonly StopToFreeSpin<SpinResponse> _expandedToFs;
        private readonly ResponseTransition<SpinResponse> _expandedToScatter;
        private readonly ResponseTransition<SpinResponse> _expandedToRegularSpin;
        private readonly ResponseTransition<SpinResponse> _expandedToExtraWin;

        public Slot288FooterEventSenderComponent(STM stm, 
            IEventPublisher publisher, 
            IResponseProvider<SpinResponse> responseProvider)
        {
            _stm = stm;
            _publisher = publisher;
            _responseProvider = responseProvider;

            // Each transition is looked up by source and target state names, all leaving the
            // "ExpandIcons" state.
            _expandedToBeginRs = stm.GetTransition<StopToBeginRespins<SpinResponse>>("ExpandIcons", "BeginRespins");
            _expandedToBeginFs = stm.GetTransition<StopToBeginFreeSpin<SpinResponse>>("ExpandIcons", "BeginFreeSpins");
            _expandedToFs = stm.GetTransition<StopToFreeSpin<SpinResponse>>("ExpandIcons", "FreeSpin");
            _expandedToScatter = stm.GetTransition<StopToScatter<SpinResponse>>("ExpandIcons", "Scatter");
            _expandedToRegularSpin = stm.GetTransition<StopToRegularSpin<SpinResponse>>("ExpandIcons", "RegularSpin");
            _expandedToExtraWin = stm.GetTransition<TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ExtraWin.StopToExtraWin<SpinResponse>>("ExpandIcons", "ExtraWin");
        }

        /// <summary>
        /// Adapts the event-handler signature; the event argument is ignored and the win is read
        /// from the current response.
        /// </summary>
        private void SendWinMessage(Event e)
        {
            SendWinMessage();
        }

        private void SendWinMessage()
        {
            // The response is read when the message is sent, so it reflects whatever response the
            // provider holds at that moment.
            var current = _responseProvider.Current;
            MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.Win(current.WinAmount, current.FreeSpinsAmount));
        }

        /// <summary>
        /// Same message as SendWinMessage, but it carries CollapsingWinAmount in place of
        /// WinAmount.
        /// </summary>
        private void SendCollapsingWinAmountMessage(Event e)
        {
            var current = _responseProvider.Current;
            MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.Win(current.CollapsingWinAmount, current.FreeSpinsAmount));
        }

        protected override void SubscribeFreeSpins()
        {
            GameStateMachine.FreeSpinRecovery.ParamedEntering += OnFreeSpinRecovery;
            // Leaving BeginFreeSpins triggers both handlers. ParamedExited sends the count with
            // the state's responses, and Exited calls OnFreeSpinsEntered, which sends it again
            // from MakeRequest's responses.
            GameStateMachine.BeginFreeSpins.ParamedExited += SendUpdateFreeSpinsCount;
            GameStateMachine.BeginFreeSpins.Exited += OnFreeSpinsEntered;

            // Uses the parameterless overload, which takes current and previous responses from
            // MakeRequest.
            GameStateMachine.ScatterToFreeSpin.Finished += SendUpdateFreeSpinsCount;

            GameStateMachine.EndOfFreeSpins.Entered += OnFreeSpinsEndEntered;
        }

        protected override void UnSubscribeFreeSpins()
        {
            GameStateMachine.FreeSpinRecovery.ParamedEntering -= OnFreeSpinRecovery;
            GameStateMachine.BeginFreeSpins.ParamedExited -= SendUpdateFreeSpinsCount;
            GameStateMachine.BeginFreeSpins.Exited -= OnFreeSpinsEntered;

            GameStateMachine.ScatterToFreeSpin.Finished -= SendUpdateFreeSpinsCount;

            GameStateMachine.EndOfFreeSpins.Entered -= OnFreeSpinsEndEntered;

            // The MakeRequest handler is attached at runtime rather than here, so it must also be
            // removed here.
            SubscribeOnMakeRequest(false);
        }

        protected override void OnFreeSpinRecovery(SpinResponse current, SpinResponse previous)
        {
            // Attached before the base recovery logic runs, so the spins that follow a recovery
            // get count updates just as after BeginFreeSpins.
            SubscribeOnMakeRequest(true);
            base.OnFreeSpinRecovery(current, previous);
        }

        private void OnFreeSpinsEntered()
        {
            SubscribeOnMakeRequest(true);

            SendUpdateFreeSpinsCount(GameStateMachine.MakeRequest.CurrentResponse, GameStateMachine.MakeRequest.PreviousResponse);
        }

        private void SendUpdateFreeSpinsCount()
        {
            this.SendUpdateFreeSpinsCount(GameStateMachine.MakeRequest.CurrentResponse, GameStateMachine.MakeRequest.PreviousResponse);
        }

        private void OnFreeSpinsEndEntered()
        {
            SubscribeOnMakeRequest(false);
        }

        private void SubscribeOnMakeRequest(bool value)
        {
            // Recovery followed by a BeginFreeSpins exit would call this with true twice; without
            // the guard every update would be sent twice. Repeated false calls also do nothing.
            if (_isSubscribed == value) return;

            if (value)
            {
                GameStateMachine.MakeRequest.ParamedExited += OnMakeRequestExited;
            }
            else
            {
                GameStateMachine.MakeRequest.ParamedExited -= OnMakeRequestExited;
            }

            _isSubscribed = value;
        }

        private void OnMakeRequestExited(SpinResponse current, SpinResponse previous)
        {
            if (!current.IsScatter)
            {
                SendUpdateFreeSpinsCount(current, previous);
                return;
            }

            // Example: a previous response with FreeSpins.Count 5 and TotalFreeSpins 10 publishes
            // UpdateCount(4, 10). This goes through the injected publisher, not the
            // MachineEnvironment aggregator.
            _publisher.SendMessage(new UpdateCount(previous.FreeSpins.Count - 1, previous.TotalFreeSpins));
        }
    }
}
