/*
 * Tracks the slot's mode (regular or free spins) and whether the game is idle by listening to a
 * game state machine, and turns mode changes into start and stop events. SetStateMachine attaches
 * the handlers and resets State to Unknown. After that, entering Idle switches to Regular and the
 * free-spin states switch to RegularFreespins. SetState compares the old and new states to raise
 * the matching events before StateChanged. IsAutospins is set from outside and raises its own
 * events when it changes.
 */
using System;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Common.Infra
{
    public class SlotStateProvider : ISlotStateProvider
    {
        private bool _isAutospins;
        
        public event Action<SlotState, SlotState, SpinResponse> StateChanged = (a, b, c) => { };
        public event Action<SpinResponse> StartGeneralFreeSpins = a => { };
        public event Action<SpinResponse> StartFreeSpins = a => { };
        public event Action<SpinResponse> BeforeStopFreeSpins = a => { };
        public event Action<SpinResponse> StopGeneralFreeSpins = a => { };
        public event Action<SpinResponse> StopFreeSpins = a => { };
        public event Action StartAutospins = () => { };
        public event Action StopAutospins = () => { };
        
        
        public SlotState State { get; private set; }

        public bool IsFreespins => IsFreeSpinState(State);

        public bool IsIdle { get; private set; }

        public bool IsRegularFreespins => IsRegularFreeSpins(State);

        public bool IsAutospins
        {
            get => _isAutospins;

            set
            {
                // Setting the same value again raises nothing.
                if (_isAutospins == value)
                {
                    return;
                }

                _isAutospins = value;

                if (value)
                {
                    StartAutospins();
                }
                else
                {
                    StopAutospins();
                }
            }
        }

        public void SetStateMachine(IGameStateMachine<SpinResponse> stateMachine)
        {
            State = SlotState.Unknown;
            
            stateMachine.Idle.ParamedEntering += (c, p) => { OnIdleEntered(c); };
            stateMachine.Idle.ParamedExited += (c, p) => { IsIdle = false; };
            stateMachine.BeginFreeSpins.ParamedExited += (c, p) => { SetState(c, SlotState.RegularFreespins); };
            stateMachine.FreeSpinRecovery.ParamedEntered += (c, p) => { SetState(c, SlotState.RegularFreespins); };
            stateMachine.FreeSpin.ParamedEntered += (c, p) => { SetState(c, SlotState.RegularFreespins); };
            // BeforeStopFreeSpins fires when EndOfFreeSpins is entered, while the stop events wait
            // until it is exited.
            stateMachine.EndOfFreeSpins.ParamedEntered += (c, p) =>
            {
                BeforeStopFreeSpins(c);
            };
            stateMachine.EndOfFreeSpins.ParamedExited += (c, p) =>
            {
                StopFreeSpins(c);
                
                if (IsRegularFreeSpins(State))
                {
                    StopGeneralFreeSpins(c);
                }

                // State is set to Regular directly, bypassing SetState's checks. When Idle is
                // entered afterwards, SetState finds Regular already set and raises nothing, so
                // the stop events fire only once.
                OnStateChanged(SlotState.Regular, State, c);
            };
        }

        private void OnIdleEntered(SpinResponse current)
        {
            IsIdle = true;
            SetState(current, SlotState.Regular);
        }

        /// <summary>
        /// Example: a change from Regular to RegularFreespins raises StartGeneralFreeSpins, then
        /// StartFreeSpins, then StateChanged. The reverse change raises BeforeStopFreeSpins,
        /// StopFreeSpins, StopGeneralFreeSpins, then StateChanged. Setting the same state raises
        /// nothing.
        /// </summary>
        private void SetState(SpinResponse response, SlotState value)
        {
            if (State == value)
            {
                return;
            }

            var oldState = State;

            if (IsRegularFreeSpins(value) && !IsRegularFreeSpins(oldState))
            {
                StartGeneralFreeSpins(response);
            }

            if (IsFreeSpinState(value) && !IsFreeSpinState(oldState))
            {
                StartFreeSpins(response);
            }

            if (!IsFreeSpinState(value) && IsFreeSpinState(oldState))
            {
                BeforeStopFreeSpins(response);
                StopFreeSpins(response);
            }

            if (!IsRegularFreeSpins(value) && IsRegularFreeSpins(oldState))
            {
                StopGeneralFreeSpins(response);
            }

            OnStateChanged(value, oldState, response);
        }

        private void OnStateChanged(SlotState value, SlotState previous, SpinResponse response)
        {
            // State is updated before StateChanged fires, so handlers read the new value.
            State = value;
            StateChanged(State, previous, response);
        }

        private bool IsRegularFreeSpins(SlotState state)
        {
            // This is a flag test: any state that includes the RegularFreespins bits counts.
            return (state & SlotState.RegularFreespins) == SlotState.RegularFreespins;
        }
        
        private bool IsFreeSpinState(SlotState state)
        {
            // This matches IsRegularFreeSpins exactly, so in SetState the general and plain
            // free-spin events always fire together.
            return IsRegularFreeSpins(state);
        }
    }
}
