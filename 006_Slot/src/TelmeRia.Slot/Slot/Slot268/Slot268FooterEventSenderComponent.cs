using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot268
{
    /// <summary>
    /// 268's footer messages: the common ones and those of its re-spins (begin, re-spins, end), as 390's derives
    /// from the re-spins footer event sender; nothing calls a member of its own.
    /// </summary>
    public class Slot268FooterEventSenderComponent : ReSpinsFooterEventSenderComponent
    {
        public Slot268FooterEventSenderComponent(IGameStateMachine gameStateMachine) : base(gameStateMachine)
        {
        }
    }
}
