/*
 * Sends the footer win message the same way as the base class, except for spins whose view reels
 * Slot150Helper judges a jackpot win; those send nothing.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot118;
using TelmeRia.Slot.Slot.Slot118.Footer;

namespace TelmeRia.Slot.Slot.Slot150
{
    internal class Slot150FooterEventSenderComponent : Slot118FooterEventSenderComponent
    {
        public Slot150FooterEventSenderComponent(
            IGameStateMachine<SpinResponse> stateMachine,
            Slot118GameZoneManager gameZoneManager) : base(stateMachine, gameZoneManager)
        {
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            // The decision rests only on the icon count of the current view reels; previous is not
            // consulted.
            if (Slot150Helper.IsJackpotWin(Slot150Helper.CalculateIconsCount(current.ViewReels)))
            {
                return;
            }

            base.SendWinMessage(current, previous);
        }
    }
}
