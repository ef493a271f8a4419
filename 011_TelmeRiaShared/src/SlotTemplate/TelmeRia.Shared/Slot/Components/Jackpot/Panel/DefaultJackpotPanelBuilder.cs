/*
 * Returns the items in the data provider's order, each already subscribed, so a panel that adds
 * them needs no further step and later only unsubscribes them.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Panel
{
    using System.Collections.Generic;
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using Monosyne.Scene.V3;

    /// <summary>Builds a panel item for each jackpot of the data provider from the "jackpot_{id}" nodes of the scene's jackpot panel.</summary>
    public class DefaultJackpotPanelBuilder : IJackpotPanelItemsBuilder<DefaultJackpotPanelItem>
    {
        private readonly IJackpotDataProvider _dataProvider;
        private readonly ContainerNode _scene;

        public DefaultJackpotPanelBuilder(IJackpotDataProvider dataProvider, ContainerNode scene)
        {
            _dataProvider = dataProvider;
            _scene = scene;
        }

        public IList<DefaultJackpotPanelItem> Build()
        {
            var items = new List<DefaultJackpotPanelItem>(_dataProvider.Items.Count);
            var jackpotsRoot = _scene.FindById<AbstractNode>("jackpot_panel");

            foreach (var jackpotItem in _dataProvider.Items)
            {
                // The node id comes from the jackpot's id: id 3 looks up "jackpot_3" inside the
                // panel node, not the whole scene.
                var view = jackpotsRoot.FindById<ControlNode>($"jackpot_{jackpotItem.Id}");
                var text = view.FindById<AbstractTextRendererNode>("jp_txt");
                var item = new DefaultJackpotPanelItem(jackpotItem, view, text);
                // The item is subscribed here because the panel's AddItem does not subscribe it.
                item.Subscribe();
                items.Add(item);
            }

            return items;
        }
    }
}
