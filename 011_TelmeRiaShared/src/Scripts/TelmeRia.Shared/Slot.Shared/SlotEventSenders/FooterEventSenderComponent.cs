/*
 * Turns game state machine events into footer messages on the machine's event aggregator. Entering
 * spin states sends Stop. Transitions into a request send Accelerate, and leaving the request
 * state sends Decelerate. Spin results publish Win and free-spin counters, and scatter or bonus
 * paths publish PopupIsOpened. Subscribe wires four groups of handlers, and Unsubscribe removes
 * the same groups, so each Subscribe* override needs a matching UnSubscribe* override that
 * detaches exactly the same handlers.
 */
using System;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.ReelsEvents;
using Monosyne.Events;

namespace TelmeRia.Shared.Slot.SlotEventSenders
{
    public class FooterEventSenderComponent : SlotComponent
    {
        public override void Subscribe()
        {
            base.Subscribe();
            SubscribeReels();
            SubscribeWinAmount();
            SubscribeFreeSpins();
            SubscribeMakeRequest();
        }

        public override void Unsubscribe()
        {
            // With no state machine available, nothing is detached and no exception is raised
            // here.
            if (GameStateMachine != null)
            {
                UnSubscribeReels();
                UnSubscribeFreeSpins();
                UnSubscribeWinAmount();
                UnSubscribeMakeRequest();
            }
        }

        /// <summary>
        /// Unlike the other groups this one is not virtual, so derived senders always get the three
        /// PopupIsOpened triggers.
        /// </summary>
        protected void SubscribeMakeRequest()
        {
            GameStateMachine.MakeRequestToStopScatter.Finished += SendDisableFooterMessage;
            GameStateMachine.MakeRequestToStopBonus.Finished += SendDisableFooterMessage;
            GameStateMachine.Scatter.Entering += SendDisableFooterMessage;
        }

        /// <summary>
        /// Recovery and the exits of the FreeSpin and BeginFreeSpins states all refresh the
        /// counter, so it is current after both the first and later free spins.
        /// </summary>
        protected virtual void SubscribeFreeSpins()
        {
            GameStateMachine.FreeSpinRecovery.ParamedEntering += OnFreeSpinRecovery;
            GameStateMachine.FreeSpin.ParamedExited += SendUpdateFreeSpinsCount;
            GameStateMachine.BeginFreeSpins.ParamedExited += SendUpdateFreeSpinsCount;
        }

        /// <summary>
        /// Win is published when a regular or free spin is left and again when Stop is entered, so
        /// listeners may receive the same amounts more than once per spin.
        /// </summary>
        protected virtual void SubscribeWinAmount()
        {
            GameStateMachine.FreeSpin.ParamedExited += SendWinMessage;
            GameStateMachine.RegularSpin.ParamedExited += SendWinMessage;
            GameStateMachine.Stop.ParamedEntered += SendWinMessage;
        }

        /// <summary>
        /// Stop goes out on entering any spin state. Accelerate is tied to the two transitions into
        /// the request, not to the request state itself, and Decelerate goes out when the request
        /// state is left.
        /// </summary>
        protected virtual void SubscribeReels()
        {
            GameStateMachine.RegularSpin.Entering += SendStopMessage;            
            GameStateMachine.FreeSpin.Entering += SendStopMessage;            
            GameStateMachine.EndOfFreeSpins.Entering += SendStopMessage;            
            GameStateMachine.IdleToMakeRequest.Triggered += SendAccelerateMessage;
            GameStateMachine.FreeSpinToMakeRequest.Triggered += SendAccelerateMessage;
            GameStateMachine.MakeRequest.Exited += SendDecelerateMessage;            
        }

        /// <summary>
        /// Handlers are detached in a different order than they were attached; order does not
        /// matter for event removal, only that each pair matches.
        /// </summary>
        protected virtual void UnSubscribeReels()
        {
            GameStateMachine.EndOfFreeSpins.Entering -= SendStopMessage;            
            GameStateMachine.RegularSpin.Entering -= SendStopMessage;            
            GameStateMachine.FreeSpin.Entering -= SendStopMessage;            
            GameStateMachine.IdleToMakeRequest.Triggered -= SendAccelerateMessage;
            GameStateMachine.FreeSpinToMakeRequest.Triggered -= SendAccelerateMessage;
            GameStateMachine.MakeRequest.Exited -= SendDecelerateMessage;            
        }
        
        protected virtual void UnSubscribeFreeSpins()
        {
            GameStateMachine.FreeSpinRecovery.ParamedEntering -= OnFreeSpinRecovery;
            GameStateMachine.FreeSpin.ParamedExited -= SendUpdateFreeSpinsCount;
            GameStateMachine.BeginFreeSpins.ParamedExited -= SendUpdateFreeSpinsCount;
            
        }

        protected virtual void UnSubscribeWinAmount()
        {
            GameStateMachine.FreeSpin.ParamedExited -= SendWinMessage;
            GameStateMachine.RegularSpin.ParamedExited -= SendWinMessage;
            GameStateMachine.Stop.ParamedEntered -= SendWinMessage;
        }

        protected virtual void UnSubscribeMakeRequest()
        {
            GameStateMachine.MakeRequestToStopScatter.Finished -= SendDisableFooterMessage;
            GameStateMachine.MakeRequestToStopBonus.Finished -= SendDisableFooterMessage;
            GameStateMachine.Scatter.Entering -= SendDisableFooterMessage;
        }

        /// <summary>
        /// Only the current response is read; previous is part of the handler signature and is
        /// ignored.
        /// </summary>
        protected virtual void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            MachineEnvironment.EventAggregator
                .SendMessage(new Win(current.WinAmount, current.FreeSpinsAmount));
        }
        
        /// <summary>
        /// The multiplier is sent one higher than the response value, so an
        /// IncreasingFreeSpinMultiplier of 0 is shown as 1.
        /// </summary>
        protected virtual void SendUpdateFreeSpinsCount(SpinResponse current, SpinResponse previous)
        {
            MachineEnvironment.EventAggregator.SendMessage(new UpdateCount(
                current.FreeSpins.Count,
                current.TotalFreeSpins,
                current.IncreasingFreeSpinMultiplier + 1));
        }

        /// <summary>
        /// Recovery carries the raw multiplier and is followed by UpdateCount with the multiplier
        /// plus one, so listeners see the restored state before the counter refresh.
        /// </summary>
        protected virtual void OnFreeSpinRecovery(SpinResponse current, SpinResponse previous)
        {
            MachineEnvironment.EventAggregator.SendMessage(
                new Recovery(current.CurrentFreeSpins,
                    current.TotalFreeSpins,
                    current.FreeSpinsAmount,
                    current.freeSpinModeId,
                    current.IncreasingFreeSpinMultiplier));

            MachineEnvironment.EventAggregator.SendMessage(new UpdateCount(
                current.FreeSpins.Count,
                current.TotalFreeSpins,
                current.IncreasingFreeSpinMultiplier + 1));
        }
        
        protected virtual void SendStopMessage() => MachineEnvironment.EventAggregator.SendMessage<Stop>();
        /// <summary>
        /// The Event argument comes from the transition's Triggered signature and is not used.
        /// </summary>
        protected virtual void SendAccelerateMessage(Event e) => MachineEnvironment.EventAggregator.SendMessage<Accelerate>();
        protected virtual void SendDecelerateMessage() => MachineEnvironment.EventAggregator.SendMessage<Decelerate>();
        /// <summary>
        /// This handler is used for scatter entry and for the two request-to-stop transitions, so
        /// all three report a popup as opened.
        /// </summary>
        protected void SendDisableFooterMessage() => MachineEnvironment.EventAggregator.SendMessage<PopupIsOpened>();
    }
}
