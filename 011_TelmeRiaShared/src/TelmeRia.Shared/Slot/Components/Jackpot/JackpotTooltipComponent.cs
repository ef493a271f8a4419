using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Components.InfoTooltip;

namespace TelmeRia.Shared.Slot.Components.Jackpot
{
    /// <summary>
    /// The jackpots' tooltip: the info tooltip that the slot scene's jackpot button (btn_jackpot) opens and closes.
    /// Machines derive from it to open the tooltip from their own buttons (_tooltip).
    /// </summary>
    public class JackpotTooltipComponent : InfoTooltipComponent
    {
        public JackpotTooltipComponent(ITouchAreaProvider touchAreaProvider) : base(touchAreaProvider)
        {
        }

        protected InfoTooltip.InfoTooltip _tooltip => Tooltip;
    }
}
