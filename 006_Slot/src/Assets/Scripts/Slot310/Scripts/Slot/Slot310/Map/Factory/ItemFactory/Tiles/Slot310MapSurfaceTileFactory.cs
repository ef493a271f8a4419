/*
 * Creates the surface tile controls for a tile map, limited to the rows inside the current
 * optimization bound. The tile positions come from the configuration entry tagged "surface". Each
 * kept position gets its own creation task, and all of them are awaited together.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.Config;
using TelmeRia.Shared.TileMapInfra.Enums;
using TelmeRia.Shared.TileMapInfra.ItemFactory;
using Monosyne.Scene.V3.Iso;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.Map.Factory.ItemFactory.Tiles
{
    public class Slot310MapSurfaceTileFactory: ITileMapItemFactory
    {
        public TileMapItemType TileMapItemType => TileMapItemType.Surface;

        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly Slot310TileMapOptimizationBoundsController _optimizationBoundsController;

        public Slot310MapSurfaceTileFactory(
            ISlotUiControlFactory uiControlFactory, 
            Slot310TileMapOptimizationBoundsController optimizationBoundsController)
        {
            _uiControlFactory = uiControlFactory;
            _optimizationBoundsController = optimizationBoundsController;
        }

        public Task CreateAsync<T>(TileMap tileMap, TileMapConfiguration tileMapConfiguration, CancellationToken token) where T : UiControl
        {
            // First throws if the configuration has no tile config tagged "surface".
            var surfaceTileConfig = tileMapConfiguration.TileConfigs.First(f => f.TileTag == "surface");
            
            // The bound is a pair whose Item1 row is the lower limit and Item2 row the upper
            // limit, both inclusive. For example, with a bound of rows 10 to 20, a tile on row 9
            // is skipped and tiles on rows 10 and 20 are created. Columns are not filtered.
            var partOfMapBound = _optimizationBoundsController.NewPartOfMapBound;
            var tasks = surfaceTileConfig.TileIndexes
                .Where(position => position.Row >= partOfMapBound.Item1.Row && position.Row <= partOfMapBound.Item2.Row)
                .Select(tileIndex => tileMap.CreateAndSetupAsync<T>(
                    _uiControlFactory, 
                    tileIndex, 
                    surfaceTileConfig.TileTag, 
                    0, 
                    token));
            
            // The Select is lazy, so tiles start being created when WhenAll enumerates it. If no
            // index falls in range, the returned task is already complete.
            return Task.WhenAll(tasks);
        }
    }
}
