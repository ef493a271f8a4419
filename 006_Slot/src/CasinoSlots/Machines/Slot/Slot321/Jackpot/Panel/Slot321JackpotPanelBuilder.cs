/*
 * Creates one panel item per jackpot from the data provider, binding each item to a container
 * under the scene's top panel node by list position.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot321.Jackpot.Panel
{
    internal class Slot321JackpotPanelBuilder : IJackpotPanelItemsBuilder<Slot321JackpotPanelItem>
    {
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IJackpotDataProvider _dataProvider;

        public Slot321JackpotPanelBuilder(ISlotSceneProvider slotSceneProvider, IJackpotDataProvider dataProvider)
        {
            _slotSceneProvider = slotSceneProvider;
            _dataProvider = dataProvider;
        }

        public IList<Slot321JackpotPanelItem> Build()
        {
            // The list is presized to the jackpot count, since exactly one item is added per
            // jackpot.
            var items = new List<Slot321JackpotPanelItem>(_dataProvider.Items.Count);
            var jackpotPanelNode = _slotSceneProvider.SlotScene.FindById<AbstractNode>("slot_top_panel");
            for (int i = 0; i < _dataProvider.Items.Count; i++)
            {
                var iJackpot = _dataProvider.Items[i];
                // Node ids follow list position, so jackpot i pairs with jackpot_item_i; the scene
                // needs one such container for every jackpot the provider lists.
                var node = jackpotPanelNode.FindById<ContainerNode>($"jackpot_item_{i}");
                var item = new Slot321JackpotPanelItem(iJackpot, node);
                // Items are subscribed before they are returned, so callers get items that already
                // follow win amount changes.
                item.Subscribe();
                items.Add(item);
            }
            return items;
        }
    }
}
