/*
 * Builds every item layer of a tile map by giving each item type to its matching factory, each
 * with its own UI control type. All eight factory calls start together, and the returned task
 * completes when the last one does. The lookups run in order while the list is built. If one of
 * them throws, the exception comes straight out of CreateAsync, and any factories already started
 * keep running.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra;
using TelmeRia.Shared.TileMapInfra.Config;
using TelmeRia.Shared.TileMapInfra.Enums;
using TelmeRia.Shared.TileMapInfra.ItemFactory;
using Monosyne.Scene.V3.Iso;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Prizes;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Tiles;

namespace TelmeRia.Slot.Slot.Slot310.Map.Factory.ItemFactory
{
    public class Slot310TileMapItemsFactoryController: ITileMapItemsFactoryController
    {
        /// <summary>
        /// Factories are matched by TileMapItemType. If two share a type, First picks the one
        /// earlier in this list.
        /// </summary>
        private readonly IList<ITileMapItemFactory> _factories;
        
        public Slot310TileMapItemsFactoryController(IList<ITileMapItemFactory> factories)
        {
            _factories = factories;
        }

        public Task CreateAsync(TileMap tileMap, TileMapConfiguration tileMapConfiguration, CancellationToken token)
        {
            // First throws InvalidOperationException when no factory has the requested type, so
            // the list must hold one for each of the eight types used here.
            return Task.WhenAll(new List<Task>
            {
                _factories.First(a => a.TileMapItemType == TileMapItemType.Surface).CreateAsync<Slot310TileSurfaceUiControl>(tileMap, tileMapConfiguration, token),
                _factories.First(a => a.TileMapItemType == TileMapItemType.TileWithWater).CreateAsync<Slot310TileWithWaterUiControl>(tileMap, tileMapConfiguration, token),

                _factories.First(a => a.TileMapItemType == TileMapItemType.Overlay).CreateAsync<Slot310TileOverlayUiControl>(tileMap, tileMapConfiguration, token),
                
                _factories.First(f => f.TileMapItemType == TileMapItemType.Coin).CreateAsync<Slot310CoinsUiControl>(tileMap, tileMapConfiguration, token),
                _factories.First(f => f.TileMapItemType == TileMapItemType.Garbage).CreateAsync<Slot310GarbageUiControl>(tileMap, tileMapConfiguration, token), 
                _factories.First(f => f.TileMapItemType == TileMapItemType.ReelWheel).CreateAsync<Slot310WheelUiControl>(tileMap, tileMapConfiguration, token),
                _factories.First(f => f.TileMapItemType == TileMapItemType.HideChest).CreateAsync<Slot310PickBonusUiControl>(tileMap, tileMapConfiguration, token),
                _factories.First(f => f.TileMapItemType == TileMapItemType.Chest).CreateAsync<Slot310ChestUiControl>(tileMap, tileMapConfiguration, token),
            });
        }
    }
}
