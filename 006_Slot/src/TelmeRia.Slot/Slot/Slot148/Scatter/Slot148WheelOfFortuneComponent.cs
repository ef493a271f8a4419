using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot134.Scatter;

namespace TelmeRia.Slot.Slot.Slot148
{
    /// <summary>Slot 148's wheel of fortune component: slot 134's, on slot 148's bonus.</summary>
    internal class Slot148WheelOfFortuneComponent : Slot134WheelOfFortuneComponent
    {
        public Slot148WheelOfFortuneComponent(IGameStateMachine<SpinResponse> stateMachine, Slot148WheelOfFortuneBonus scatterBonus)
            : base(stateMachine, scatterBonus)
        {
        }
    }
}
