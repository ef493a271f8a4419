/*
 * Adds free-spin count updates to the footer event sender. It listens to the MakeRequest state's
 * exit only during free spins. Listening starts when the scatter-to-free-spin transition finishes
 * or free spins are recovered. It stops when the end-of-free-spins state is entered or the
 * component unsubscribes. After each request it sends an updated count. The _isSubscribed flag
 * keeps that listener attached at most once.
 */
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot256.SlotEventSenders
{
    internal class Slot256FooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly IEventPublisher _publisher;
        private bool _isSubscribed;

        public Slot256FooterEventSenderComponent(IEventPublisher publisher)
        {
            _publisher = publisher;
        }

        protected override void SubscribeFreeSpins()
        {
            GameStateMachine.FreeSpinRecovery.ParamedEntering += OnFreeSpinRecovery;
            GameStateMachine.BeginFreeSpins.ParamedExited += SendUpdateFreeSpinsCount;
            GameStateMachine.ScatterToFreeSpin.Finished += OnFreeSpinsEntered;
            GameStateMachine.EndOfFreeSpins.Entered += OnFreeSpinsEndEntered;
        }
        
        protected override void UnSubscribeFreeSpins()
        {
            GameStateMachine.FreeSpinRecovery.ParamedEntering -= OnFreeSpinRecovery;
            GameStateMachine.BeginFreeSpins.ParamedExited -= SendUpdateFreeSpinsCount;
            GameStateMachine.ScatterToFreeSpin.Finished -= OnFreeSpinsEntered;
            GameStateMachine.EndOfFreeSpins.Entered -= OnFreeSpinsEndEntered;
            // Also drops the MakeRequest listener, so it does not outlive the other free-spin
            // subscriptions.
            SubscribeOnMakeRequest(false);
        }
        
        protected override void OnFreeSpinRecovery(SpinResponse current, SpinResponse previous)
        {
            SubscribeOnMakeRequest(true);
            base.OnFreeSpinRecovery(current, previous);
        }

        private void OnFreeSpinsEntered()
        {
            SubscribeOnMakeRequest(true);
            // Sends a first count right away, from the MakeRequest state's latest responses,
            // before the first free-spin request.
            SendUpdateFreeSpinsCount(GameStateMachine.MakeRequest.CurrentResponse, GameStateMachine.MakeRequest.PreviousResponse);
        }

        private void OnFreeSpinsEndEntered()
        {
            SubscribeOnMakeRequest(false);
        }
        
        private void SubscribeOnMakeRequest(bool value)
        {
            if (_isSubscribed == value)
                return;
            
            if (value)
                GameStateMachine.MakeRequest.ParamedExited += OnMakeRequestExited;
            else
                GameStateMachine.MakeRequest.ParamedExited -= OnMakeRequestExited;

            _isSubscribed = value;
        }
        
        private void OnMakeRequestExited(SpinResponse current, SpinResponse previous)
        {
            if (!current.IsScatter)
            {
                SendUpdateFreeSpinsCount(current, previous);
                return;
            }

            // For a scatter result the count comes from the previous response, reduced by one. For
            // example, a previous response with 5 free spins out of 10 sends UpdateCount(4, 10,
            // 0).
            _publisher.SendMessage(new UpdateCount(previous.FreeSpins.Count - 1, previous.TotalFreeSpins, 0));
        }
    }
}
