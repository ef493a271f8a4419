/*
 * Configures an info tooltip whose tooltip and button ids come from constructor arguments, and
 * whose show-on-start behaviour depends on a flag and on free spins.
 */
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Components.InfoTooltip;

namespace TelmeRia.Slot.Slot.Slot203
{
    class Slot203JackpotTooltipComponent : InfoTooltipComponent
    {
        private readonly string _buttonName;
        private readonly string _tooltipName;
        private readonly bool _isShowOnStart;

        protected override string TooltipId => _tooltipName;
        protected override string ButtonId => _buttonName;
        /// <summary>
        /// Shows on start only if the flag was set and the current response lists no free spins.
        /// </summary>
        protected override bool ShowOnStartCondition => _isShowOnStart && CurrentResponse.FreeSpins.Count == 0;

        public Slot203JackpotTooltipComponent(ITouchAreaProvider touchAreaProvider, string buttonName = InfoTooltipIds.btn_jackpot, string tooltipName = "tooltip", bool isShowOnStart = false)
            :base(touchAreaProvider, InfoTooltipIds.btn_jackpot)
        {
            // The overridden ButtonId returns this stored name, while the base constructor
            // receives the btn_jackpot id.
            _buttonName = buttonName;
            _tooltipName = tooltipName;
            _isShowOnStart = isShowOnStart;
        }
    }
}
