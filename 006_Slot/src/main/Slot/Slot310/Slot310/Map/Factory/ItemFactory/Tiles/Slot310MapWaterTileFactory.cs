/*
 * Builds the shore and water tiles of the new map part in two phases and starts their animations.
 * Shore tiles tagged shore_l or shore_r are created first, all awaited, and then each gets its
 * repeating foam animation. Only after that are water_l and water_r tiles created, awaited and
 * given waves. Both phases use the bound read once at the start and always create
 * Slot310TileWithWaterUiControl, whatever T is.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.Config;
using TelmeRia.Shared.TileMapInfra.Enums;
using TelmeRia.Shared.TileMapInfra.ItemFactory;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3.Iso;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Tiles;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.Map.Factory.ItemFactory.Tiles
{
    public class Slot310MapWaterTileFactory : ITileMapItemFactory
    {
        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly Slot310TileMapOptimizationBoundsController _optimizationBoundsController;
        public TileMapItemType TileMapItemType => TileMapItemType.Water;

        public Slot310MapWaterTileFactory(
            ISlotUiControlFactory uiControlFactory,
            Slot310TileMapOptimizationBoundsController optimizationBoundsController)
        {
            _uiControlFactory = uiControlFactory;
            _optimizationBoundsController = optimizationBoundsController;
        }

        public async Task CreateAsync<T>(TileMap tileMap, TileMapConfiguration tileMapConfiguration,
            CancellationToken token) where T : UiControl
        {
            // The tag queries are lazy and are enumerated only when their tiles are requested
            // below.
            var shore = tileMapConfiguration.TileConfigs.Where(c =>
                c.TileTag == "shore_l" ||
                c.TileTag == "shore_r"
            );
            var bound = _optimizationBoundsController.NewPartOfMapBound;
            // Cancellation is checked before each creation phase and before each animation loop,
            // so a cancelled build stops without touching later tiles.
            token.ThrowIfCancellationRequested();
            // Awaiting Task.WhenAll yields the created controls as an array in query order, which
            // the foam loop then walks. The fourth argument is 0 here, where the prize factories
            // pass 1.
            var shoreWithWater = await Task.WhenAll(shore.SelectMany(c => c.TileIndexes
                .Where(position => position.Row >= bound.Item1.Row && position.Row <= bound.Item2.Row)
                .Select(tileIndex =>
                    tileMap.CreateAndSetupAsync<Slot310TileWithWaterUiControl>(_uiControlFactory, tileIndex,
                        c.TileTag, 0, token))));

            token.ThrowIfCancellationRequested();
            foreach (var slot310TileWithWaterUiControl in shoreWithWater)
                slot310TileWithWaterUiControl.Anim_FoamRepeat();


            var water = tileMapConfiguration.TileConfigs.Where(c =>
                c.TileTag == "water_l" ||
                c.TileTag == "water_r"
            );

            token.ThrowIfCancellationRequested();
            var waterComponent = await Task.WhenAll(water.SelectMany(c => c.TileIndexes
                .Where(position => position.Row >= bound.Item1.Row && position.Row <= bound.Item2.Row)
                .Select(tileIndex =>
                    tileMap.CreateAndSetupAsync<Slot310TileWithWaterUiControl>(_uiControlFactory, tileIndex,
                        c.TileTag, 0, token))));

            token.ThrowIfCancellationRequested();
            foreach (var slot310TileWithWaterUiControl in waterComponent)
                slot310TileWithWaterUiControl.MakeWaves(RandomUtils.Next(1, 3));
        }
    }
}
