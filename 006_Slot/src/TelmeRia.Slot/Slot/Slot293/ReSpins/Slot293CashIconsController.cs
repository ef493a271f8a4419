/*
 * Keeps one cash-icon item per registered icon id. Each item holds every "coin_txt" text node
 * found in both variants of that icon in the icon model. RegisterIcon creates the item with a
 * starting value of 1. UpdateIcon later pushes the Slot275 data provider's current free-spin icon
 * value into all items through SetBet.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Slot.Slot275.FreeSpins;
using ReelsEngine;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins
{
    internal class Slot293CashIconsController
    {
        private const string PriceTextName = "coin_txt";
        private const double DefaultValue = 1;
        
        private readonly IIconModel _iconModel;
        private readonly ISlot275FreeSpinsPanelDataProvider _dataProvider;
        private readonly IList<CashIconItem> _icons = new List<CashIconItem>();
        
        public Slot293CashIconsController(
            IIconModel iconModel,
            ISlot275FreeSpinsPanelDataProvider dataProvider)
        {
            _iconModel = iconModel;
            _dataProvider = dataProvider;
        }

        public void RegisterIcon(int iconId)
        {
            // Duplicate registrations are ignored, so each icon id has at most one item.
            if (_icons.Any(i => i.IconId == iconId))
                return;

            // Gathers texts from both the false and the true variant of the icon, so both variants
            // show the same value.
            var texts = CollectTexts(_iconModel.Icon(iconId, false))
                .Concat(CollectTexts(_iconModel.Icon(iconId, true)))
                .ToList();

            var cashIconItem = CreateItem(iconId, texts, DefaultValue);
            _icons.Add(cashIconItem);
        }

        private IList<AbstractTextRendererNode> CollectTexts(AbstractNode obj)
        {
            // A null icon yields an empty list instead of failing, so an icon missing in one
            // variant still registers with the other variant's texts.
            return obj?.FindAllById<AbstractTextRendererNode>(PriceTextName).ToList()
                   ?? new List<AbstractTextRendererNode>();
        }

        private CashIconItem CreateItem(int iconId, IList<AbstractTextRendererNode> text, double price)
        {
            return new CashIconItem(iconId, text, price, string.Empty);
        }

        public void UpdateIcon()
        {
            var value = _dataProvider.GetCurrentFreeSpinIconValue();
            
            foreach (var item in _icons)
                item.SetBet(value);
        }
    }
}
