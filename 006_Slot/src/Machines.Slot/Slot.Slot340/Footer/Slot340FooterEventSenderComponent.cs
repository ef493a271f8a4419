/*
 * Frenzy footer event sender. It overrides the win message with an empty body, so no win message
 * is sent. Everything else is inherited.
 */
namespace TelmeRia.Slot.Slot.Slot340.Footer
{
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Slot.Slot.Slot340.Frenzy;

    internal class Slot340FooterEventSenderComponent : FrenzyFooterEventSenderComponent
    {
        public Slot340FooterEventSenderComponent(IGameStateMachine<SpinResponse> stm)
            : base(stm)
        {
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
        }
    }
}
