/*
 * Attaches jackpot panel items to a connected scene. ConnectScene builds items from the data
 * provider and the scene, adds each one to the shared panel and records it. DisconnectScene
 * removes only the recorded items and then clears the record.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.Panel;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.ConnectibleScene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Jackpot
{
    public class Slot310ConnectibleSceneJackpotController : IConnectibleSceneController
    {
        private readonly IJackpotDataProvider _dataProvider;
        private readonly IJackpotPanel<DefaultJackpotPanelItem> _panel;
        private List<DefaultJackpotPanelItem> _items;

        public Slot310ConnectibleSceneJackpotController(IJackpotDataProvider dataProvider,
            IJackpotPanel<DefaultJackpotPanelItem> panel)
        {
            _dataProvider = dataProvider;
            _panel = panel;
            _items = new List<DefaultJackpotPanelItem>();
        }

        public void ConnectScene(ContainerNode scene)
        {
            var builder = new DefaultJackpotPanelBuilder(_dataProvider, scene);
            foreach (var item in builder.Build())
            {
                _panel.AddItem(item);
                // Recording the items lets disconnect remove only what this scene added and leave
                // other panel items in place; connecting twice without disconnecting adds a second
                // set.
                _items.Add(item);
            }
        }

        public void DisconnectScene(ContainerNode scene)
        {
            foreach (var item in _items)
            {
                _panel.RemoveItem(item);
            }
            
            _items.Clear();
        }
    }
}
