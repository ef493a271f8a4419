/*
 * Creates the cash icon items for this machine. Each item gets the line count from the params
 * config and the list of icon ids that the icons config files under the green scatter color. Items
 * whose icon id is on that list show a multiplier instead of a coin value.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Slot.Slot390.Config;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot390.CashIcons
{
    public class Slot390CashIconController : CashIconsController<Slot390CashIconItem>
    {
        private const string GreenTag = "green";

        private readonly Config.Slot390ParamsConfig _slotConfig;
        private readonly Config.Slot390IconsConfig _iconsConfig;

        protected override string PricePrefix => string.Empty;
        
        public Slot390CashIconController(Slot390ParamsConfig slotConfig, 
            Slot390IconsConfig iconsConfig)
        {
            _slotConfig = slotConfig;
            _iconsConfig = iconsConfig;
        }

        /// <summary>
        /// If the icons config has no green entry, an empty list is passed, and no icon is treated
        /// as a multiplier.
        /// </summary>
        protected override Slot390CashIconItem CreateItem(IIconModel iconModel, int iconId,
            IList<AbstractTextRendererNode> text, double price, string prefix)
        {
            var multiplierIcons = new List<int>();

            if (_iconsConfig.ScatterColorByIconId.TryGetValue(GreenTag, out var typeGreen))
                multiplierIcons = typeGreen;
            
            return new Slot390CashIconItem(iconId, text, price, prefix, _slotConfig.LinesCount, multiplierIcons);
        }
    }
}
