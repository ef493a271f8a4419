using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot134.Scatter;

namespace TelmeRia.Slot.Slot.Slot141
{
    /// <summary>Slot 141's wheel of fortune component: slot 134's, on slot 141's bonus.</summary>
    internal class Slot141WheelOfFortuneComponent : Slot134WheelOfFortuneComponent
    {
        public Slot141WheelOfFortuneComponent(IGameStateMachine<SpinResponse> stateMachine, Slot141WheelOfFortuneBonus scatterBonus)
            : base(stateMachine, scatterBonus)
        {
        }
    }
}
