using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Components.InfoTooltip;

namespace TelmeRia.Slot.Slot.Slot218
{
    /// <summary>The jackpots' tooltip of slot 218, opened by its jackpot button (that Slot218RespinsAnimator hides in the re-spins).</summary>
    internal class Slot218JackpotTooltipComponent : InfoTooltipComponent
    {
        public Slot218JackpotTooltipComponent(ITouchAreaProvider touchAreaProvider)
            : base(touchAreaProvider, InfoTooltipIds.btn_jackpot)
        {
        }
    }
}
