/*
 * Creates a control for each bottle prize position in the configuration whose row falls inside the
 * bounds controller's current new-map-part range, and returns one task that completes when every
 * creation has. Only prize configs with id 6 are used, and the id's text is the resource key
 * passed to the tile map.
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

namespace TelmeRia.Slot.Slot.Slot310.Map.Factory.ItemFactory.Prizes
{
    public class Slot310MapBottlePrizeFactory : ITileMapItemFactory
    {
        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly Slot310TileMapOptimizationBoundsController _optimizationBoundsController;
        public TileMapItemType TileMapItemType => TileMapItemType.Bottle;

        public Slot310MapBottlePrizeFactory(ISlotUiControlFactory uiControlFactory, Slot310TileMapOptimizationBoundsController optimizationBoundsController)
        {
            _uiControlFactory = uiControlFactory;
            _optimizationBoundsController = optimizationBoundsController;
        }
        public Task CreateAsync<T>(TileMap tileMap, TileMapConfiguration tileMapConfiguration,
            CancellationToken token) where T : UiControl
        {
            // The bound is read once per call, and rows from Item1.Row to Item2.Row count, both
            // inclusive. With rows 10 to 20, a bottle at row 20 is created and one at row 21 is
            // skipped.
            var bound = _optimizationBoundsController.NewPartOfMapBound;
            return Task.WhenAll(tileMapConfiguration.PrizeConfigs
                .Where(prizeConfig => prizeConfig.PrizeId == 6)
                .SelectMany(prizeConfig => prizeConfig.Positions
                    .Where(position => position.Row >= bound.Item1.Row && position.Row <= bound.Item2.Row)
                    .Select(prizePosition => tileMap.CreateAndSetupAsync<T>(_uiControlFactory, prizePosition,
                        prizeConfig.PrizeId.ToString(), 1, token))));
        }
    }
}
