/*
 * Jackpot tooltip built on the Slot137 base. It shows at start only on a plain base spin. It fills
 * the respin-icon count text from the start game response and creates a Slot137InfoTooltip that
 * auto-hides after the configured time.
 */
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Slot.Slot.Slot137.Jackpot;
using TelmeRia.Slot.SlotCommon.Slot242;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Slot.Slot.Slot242.Jackpot
{
    internal class Slot242JackpotTooltipComponent : Slot137BaseJackpotTooltipComponent
    {
        private readonly Slot242Config _config;
        /// <summary>
        /// All three must hold: no free spins left, no respins, and not a bonus.
        /// </summary>
        protected override bool ShowOnStartCondition => CurrentResponse.FreeSpins.Count == 0 && CurrentResponse.ReSpinCount == 0 && !CurrentResponse.IsBonus;

        public Slot242JackpotTooltipComponent(ITouchAreaProvider touchAreaProvider, Slot242Config config) : base(touchAreaProvider)
        {
            _config = config;
        }

        public override void Initialize()
        {
            base.Initialize();

            // The price for the icon id IconIdWithRespinTriggerCount is written into
            // count_respin_icons_txt once, at initialization, not on each spin.
            var prices = MachineEnvironment.ResponseWrapper.REStartGameResponse.GetIconPrice(_config.Regular.IconIdWithRespinTriggerCount);
            _tooltipScene.FindById<AbstractTextRendererNode>("count_respin_icons_txt").TextRenderer.Text = prices.ToString();
        }

        protected override Task<InfoTooltip> CreateTooltipAsync(AbstractButtonNode button, ControlNode tooltip)
        {
            // Creation is synchronous, so the tooltip is wrapped in a completed task.
            return Task.FromResult<InfoTooltip>(new Slot137InfoTooltip(MachineEnvironment.Game,
                button,
                tooltip,
                TouchAreaProvider.TouchArea,
                _config.Regular.JackpotTooltipAutoHideTime));
        }
    }
}
