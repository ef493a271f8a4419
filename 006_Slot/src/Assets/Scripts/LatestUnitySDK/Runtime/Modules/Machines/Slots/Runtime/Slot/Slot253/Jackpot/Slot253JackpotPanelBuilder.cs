/*
 * Builds one panel item for each jackpot of the data provider, in the provider's item order. Each
 * item uses the "jackpot_{id}" node under "jackpot_panel" and that node's "jp_txt" text. Each item
 * is subscribed before it is returned, so its text is already set and follows later changes.
 */
namespace TelmeRia.Slot.Slot.Slot253.Jackpot
{
    using System.Collections.Generic;
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using Monosyne.Scene.V3;

    public class Slot253JackpotPanelBuilder : IJackpotPanelItemsBuilder<Slot253JackpotPanelItem>
    {
        private readonly IJackpotDataProvider _dataProvider;
        private readonly ContainerNode? _slotScene;

        public Slot253JackpotPanelBuilder(IJackpotDataProvider dataProvider, ContainerNode? slotScene)
        {
            _slotScene = slotScene;
            _dataProvider = dataProvider;
        }

        public IList<Slot253JackpotPanelItem> Build()
        {
            var items = new List<Slot253JackpotPanelItem>(_dataProvider.Items.Count);

            var jackpotsRoot = _slotScene.FindById<AbstractNode>("jackpot_panel");

            foreach (var jackpotItem in _dataProvider.Items)
            {
                var view = jackpotsRoot.FindById<ControlNode>($"jackpot_{jackpotItem.Id}");
                var text = view.FindById<AbstractTextRendererNode>("jp_txt");
                var item = new Slot253JackpotPanelItem(jackpotItem, view, text);
                // Subscribe hooks the change event and writes the current amount. Unsubscribe is
                // left to the owner of the items.
                item.Subscribe();
                items.Add(item);
            }

            return items;
        }
    }
}
