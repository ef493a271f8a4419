/*
 * Connects free-spins events to a set of overridable hooks for Slot125. It listens for auto-spin
 * start and end, the StartFreeSpinsClose message and the free-spins End message. It also attaches
 * to two state-machine events: the first entry into InitGame and entry into EndOfFreeSpins. Each
 * handler reads ResponseProvider.Current at the moment the event arrives and passes it to a hook.
 * In this class every hook and Run is empty, so behaviour comes from subclasses. Subscribe must
 * run before any state-machine hook can fire, and Unsubscribe detaches both handlers in reverse
 * order.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.SoundEvents;
using Slots.Common;
using AutoSpinEvents = TelmeRia.Slot.Events.AutoSpinEvents;
using FreeSpinsEvents = TelmeRia.Core.EventArgs.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot125.FreeSpins
{
    internal class Slot125BaseFreeSpinsComponent : ListenerSlotComponent, 
                                                         IListener<AutoSpinEvents.Start>,
                                                         IListener<AutoSpinEvents.End>,
                                                         IRunnerComponent,
                                                         IListener<StartFreeSpinsClose>,
                                                         IListener<FreeSpinsEvents.End>
    {
        /// <summary>
        /// These three fields are protected so subclasses can read the current response, the state
        /// machine and the switcher from inside their hooks.
        /// </summary>
        protected readonly IResponseProvider<SpinResponse> ResponseProvider;
        protected readonly IGameStateMachine<SpinResponse> StateMachine;
        protected readonly Slot125SlotSwitcher SlotSwitcher;

        public Slot125BaseFreeSpinsComponent(IResponseProvider<SpinResponse> responseProvider,
                                          IGameStateMachine<SpinResponse> stateMachine,
                                          Slot125SlotSwitcher slotSwitcher)
        {
            ResponseProvider = responseProvider;
            StateMachine = stateMachine;
            SlotSwitcher = slotSwitcher;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // OnGameStart is attached here and detaches itself on first call, so it handles only
            // the first InitGame entry after Subscribe.
            StateMachine.GetInitGame().ParamedEntered += OnGameStart;
            // Unlike the End message below, this fires on entering the EndOfFreeSpins state and
            // routes to OnFreeSpinsEnd.
            StateMachine.GetEndOfFreeSpins().Entered += OnFreeSpinsEnded;
        }

        public override void Unsubscribe()
        {
            // Detaches in the reverse order of Subscribe before the base class unsubscribes.
            StateMachine.GetEndOfFreeSpins().Entered -= OnFreeSpinsEnded;
            StateMachine.GetInitGame().ParamedEntered -= OnGameStart;
            base.Unsubscribe();
        }

        /// <summary>
        /// The free-spins start hook runs when the StartFreeSpinsClose message arrives, not when
        /// the state machine changes state.
        /// </summary>
        public void Handle(StartFreeSpinsClose message)
        {
            OnFreeSpinsStart(ResponseProvider.Current);
        }

        public void Handle(AutoSpinEvents.Start message)
        {
            OnAutoSpinsStart();
        }

        public void Handle(AutoSpinEvents.End message)
        {
            OnAutoSpinsEnd();
        }

        /// <summary>
        /// The End message maps to OnBeforeFreeSpinsEnd, which is separate from the hook called on
        /// entering EndOfFreeSpins.
        /// </summary>
        public void Handle(FreeSpinsEvents.End message)
        {
            OnBeforeFreeSpinsEnd(ResponseProvider.Current);
        }

        private void OnFreeSpinsEnded()
        {
            OnFreeSpinsEnd(ResponseProvider.Current);
        }

        /// <summary>
        /// Overrides must call this base method, or the handler stays attached and runs again on
        /// later InitGame entries.
        /// </summary>
        protected virtual void OnGameStart(SpinResponse current, SpinResponse previous)
        {
            StateMachine.GetInitGame().ParamedEntered -= OnGameStart;
        }

        protected virtual void OnAutoSpinsStart()
        {
        }

        protected virtual void OnAutoSpinsEnd()
        {
        }

        protected virtual void OnFreeSpinsStart(SpinResponse current)
        {
        }

        protected virtual void OnBeforeFreeSpinsEnd(SpinResponse current)
        {
        }

        protected virtual void OnFreeSpinsEnd(SpinResponse current)
        {
        }

        /// <summary>
        /// Does nothing in this class, so the awaiter is never completed here.
        /// </summary>
        public virtual void Run(Awaiter<bool> awaiter = null)
        {
        }
    }
}
