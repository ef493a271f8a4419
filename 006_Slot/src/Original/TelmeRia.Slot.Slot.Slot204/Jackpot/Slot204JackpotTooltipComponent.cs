using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Slot.Slot.Slot137.Jackpot;

namespace TelmeRia.Slot.Slot.Slot204.Jackpot
{
    /// <summary>
    /// Slot 204's jackpot tooltip (it replaces slot 137's, which writes the mega jackpot's bet into the tooltip):
    /// the plain tooltip of the jackpot button, which follows the footer's big buttons (up / disabled states).
    /// Later machines derive from it for their own tooltips and buttons.
    /// </summary>
    internal class Slot204JackpotTooltipComponent : Slot137BaseJackpotTooltipComponent
    {
        public Slot204JackpotTooltipComponent(ITouchAreaProvider touchAreaProvider, string buttonUpState = null,
            string buttonDisabledState = null)
            : base(touchAreaProvider, buttonUpState, buttonDisabledState)
        {
        }
    }
}
