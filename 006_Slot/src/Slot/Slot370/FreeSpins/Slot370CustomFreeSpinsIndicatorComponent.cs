/*
 * Free-spins indicator component that passes its state machine, spin-response provider and
 * indicator controller to the base component, and keeps its own reference to the state machine in
 * a private field.
 */
using Autofac;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot370.FreeSpins
{
    public class Slot370CustomFreeSpinsIndicatorComponent : CustomFreeSpinsIndicatorComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public Slot370CustomFreeSpinsIndicatorComponent(
            IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> spinResponseProvider,
            ICustomFreeSpinsIndicatorController freeSpinsIndicatorController)
            : base(stateMachine, spinResponseProvider, freeSpinsIndicatorController)
        {
            _stateMachine = stateMachine;
        }
    }
}
