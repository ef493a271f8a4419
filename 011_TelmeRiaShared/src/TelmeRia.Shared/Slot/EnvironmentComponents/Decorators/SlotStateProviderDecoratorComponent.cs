/*
 * Forwards the environment's slot state provider. Event subscriptions, the state flags and
 * SetStateMachine all go to the provider read anew at each use, so this component holds no state
 * of its own. SetStateMachine hands the game state machine to that provider. The free spin and
 * autospin events are raised there and only relayed to subscribers here.
 */
using System;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The slot's state (regular, free spins, auto spins) as a service: the machine environment's slot state provider.</summary>
    public class SlotStateProviderDecoratorComponent : SlotComponent, ISlotStateProvider
    {
        /// <summary>
        /// Looked up every time. Subscribers attach to the provider that is current at
        /// subscription, and a removal reaches them only while that same provider is in place.
        /// </summary>
        private ISlotStateProvider Provider => MachineEnvironment.SlotState;

        public event Action<SlotState, SlotState, SpinResponse> StateChanged { add => Provider.StateChanged += value; remove => Provider.StateChanged -= value; }
        public event Action<SpinResponse> StartGeneralFreeSpins { add => Provider.StartGeneralFreeSpins += value; remove => Provider.StartGeneralFreeSpins -= value; }
        public event Action<SpinResponse> StartFreeSpins { add => Provider.StartFreeSpins += value; remove => Provider.StartFreeSpins -= value; }
        public event Action<SpinResponse> BeforeStopFreeSpins { add => Provider.BeforeStopFreeSpins += value; remove => Provider.BeforeStopFreeSpins -= value; }
        public event Action<SpinResponse> StopGeneralFreeSpins { add => Provider.StopGeneralFreeSpins += value; remove => Provider.StopGeneralFreeSpins -= value; }
        public event Action<SpinResponse> StopFreeSpins { add => Provider.StopFreeSpins += value; remove => Provider.StopFreeSpins -= value; }
        public event Action StartAutospins { add => Provider.StartAutospins += value; remove => Provider.StartAutospins -= value; }
        public event Action StopAutospins { add => Provider.StopAutospins += value; remove => Provider.StopAutospins -= value; }

        public SlotState State => Provider.State;
        public bool IsFreespins => Provider.IsFreespins;
        public bool IsRegularFreespins => Provider.IsRegularFreespins;

        /// <summary>
        /// This is the only settable flag; writing it changes the autospin mode on the shared
        /// provider for all readers.
        /// </summary>
        public bool IsAutospins
        {
            get => Provider.IsAutospins;
            set => Provider.IsAutospins = value;
        }

        public bool IsIdle => Provider.IsIdle;

        /// <summary>
        /// Passed through unchanged, so the provider receives the same machine instance the caller
        /// gave.
        /// </summary>
        public void SetStateMachine(IGameStateMachine<SpinResponse> stateMachine) => Provider.SetStateMachine(stateMachine);
    }
}
