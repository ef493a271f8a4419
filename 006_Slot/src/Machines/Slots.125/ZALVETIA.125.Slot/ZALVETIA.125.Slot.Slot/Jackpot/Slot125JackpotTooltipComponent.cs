/*
 * Supplies the jackpot info tooltip for the btn_jackpot button by creating a Slot125InfoTooltip
 * that shares the denomination panel, so its animations follow the mega jackpot state. Creation is
 * synchronous and is wrapped in a completed task.
 */
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using Monosyne.Scene.V3.Widgets;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot125.Jackpot
{
    internal class Slot125JackpotTooltipComponent : InfoTooltipComponent
    {
        private readonly Slot125DenominationPanelComponent _denominationPanel;

        public Slot125JackpotTooltipComponent(ITouchAreaProvider touchAreaProvider, Slot125DenominationPanelComponent denominationPanel) : base(touchAreaProvider, "btn_jackpot")
        {
            _denominationPanel = denominationPanel;
        }

        protected override Task<InfoTooltip> CreateTooltipAsync(AbstractButtonNode button, Monosyne.Scene.V3.ControlNode tooltip)
        {
            return Task.FromResult((InfoTooltip) new Slot125InfoTooltip(MachineEnvironment.Game, button, tooltip, TouchAreaProvider.TouchArea, _denominationPanel));
        }
    }
}
