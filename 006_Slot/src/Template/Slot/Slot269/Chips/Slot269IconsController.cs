/*
 * Cash icon controller for chip icons. Items are Slot242CashIconItem with an empty price prefix.
 * On each bet update it ignores the bet argument and writes provider chip values onto paired green
 * and red chip icons.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot269.Config;
using ReelsEngine;
using TelmeRia.Slot.Slot.Slot242.CashIcons;
using TelmeRia.Slot.Slot.Slot269.Chips;
using System.Linq;
using Monosyne.Scene.V3;
using TelmeRia.Shared.Slot.Components.CashIcons;

namespace TelmeRia.Slot.Slot.Slot269.Chips
{
    internal class Slot269IconsController : CashIconsController<Slot242CashIconItem>
    {
        private readonly ISlot269ChipsConfig _config;
        private readonly IChipsValuesProvider _valuesProvider;

        protected override string PricePrefix => string.Empty;

        public Slot269IconsController(IChipsValuesProvider valuesProvider, ISlot269ChipsConfig config)
        {
            _config = config;
            _valuesProvider = valuesProvider;
        }

        protected override Slot242CashIconItem CreateItem(IIconModel iconModel, int iconId, IList<AbstractTextRendererNode> text, double price, string prefix)
        {
            return new Slot242CashIconItem(iconId, text, price, prefix);
        }

        public override void UpdateBet(double bet)
        {
            var chips = _valuesProvider.GetChipValues();
            // For each index i below the green chip count, the value is chips[i], or 0 when the
            // key is missing. The same value goes to icon GreenChipsIds[0] + i and icon
            // RedChipsIds[0] + i. For example, i = 2 with a green base of 30 updates icon 32.
            // First throws if no icon has that id.
            for (int i = 0; i < _config.GreenChipsIds.Count; i++)
            {
                var value = chips.ContainsKey(i) ? chips[i] : 0;
                Icons.First(x => x.IconId == _config.GreenChipsIds[0] + i).SetBet(value);
                Icons.First(x => x.IconId == _config.RedChipsIds[0] + i).SetBet(value);
            }
        }
    }
}
