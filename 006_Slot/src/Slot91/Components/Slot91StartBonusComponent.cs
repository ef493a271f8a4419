using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot91
{
    /// <summary>Slot 91's bonus game: started when its game state machine enters the bonus (or its recovery).</summary>
    internal class Slot91StartBonusComponent : StateMachineStartBonusComponent
    {
        public Slot91StartBonusComponent(Slots.Common.Slot.IGameService gameService) : base(gameService)
        {
        }
    }
}
