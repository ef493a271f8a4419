/*
 * Jackpot info tooltip whose button is hidden when the respin Start event arrives and shown again
 * on End.
 */
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Slot.Events.RespinEvents;
using JetBrains.Annotations;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot290.Slot
{
    [UsedImplicitly]
    internal class Slot290JackpotTooltipComponent : InfoTooltipComponent, IListener<Start>, IListener<End>
    {
        private readonly string _buttonName;
        private readonly string _tooltipName;
        private readonly bool _isShowOnStart;

        protected override string TooltipId => _tooltipName;
        protected override string ButtonId => _buttonName;
        /// <summary>
        /// Auto-show at start needs both the flag and a current response with no free spins. The
        /// flag defaults to false, so by default the tooltip never auto-shows.
        /// </summary>
        protected override bool ShowOnStartCondition => _isShowOnStart && CurrentResponse.FreeSpins.Count == 0;

        /// <summary>
        /// The base constructor always receives "btn_jackpot", while buttonName is only returned
        /// through ButtonId.
        /// </summary>
        public Slot290JackpotTooltipComponent(ITouchAreaProvider touchAreaProvider, string buttonName = "btn_jackpot", string tooltipName = "tooltip", bool isShowOnStart = false) : base(touchAreaProvider, "btn_jackpot")
        {
            _buttonName = buttonName;
            _tooltipName = tooltipName;
            _isShowOnStart = isShowOnStart;
        }

        public void Handle(Start message)
        {
            // _button comes from the base class, and hiding it keeps the tooltip from being opened
            // during respins.
            _button.Hidden = true;
        }

        public void Handle(End message)
        {
            _button.Hidden = false;
        }
    }
}
