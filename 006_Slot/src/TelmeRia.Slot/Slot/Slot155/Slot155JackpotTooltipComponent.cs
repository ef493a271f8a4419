using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Components.InfoTooltip;

namespace TelmeRia.Slot.Slot.Slot155
{
    /// <summary>The jackpots' info tooltip: the jackpot button opens it.</summary>
    internal class Slot155JackpotTooltipComponent : InfoTooltipComponent
    {
        public Slot155JackpotTooltipComponent(ITouchAreaProvider touchAreaProvider)
            : base(touchAreaProvider, InfoTooltipIds.btn_jackpot)
        {
        }
    }
}
