/*
 * Places chest prizes on the tile map for the rows of the new map part given by the shared bounds
 * controller. It creates one control per matching position and awaits them together through
 * Task.WhenAll. The query has the same shape as in the other prize factories and differs only in
 * which prize ids it takes.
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
    public class Slot310MapChestPrizeFactory : ITileMapItemFactory
    {
        private readonly Slot310TileMapOptimizationBoundsController _optimizationBoundsController;
        private readonly ISlotUiControlFactory _uiControlFactory;
        public TileMapItemType TileMapItemType => TileMapItemType.Chest;

        public Slot310MapChestPrizeFactory(ISlotUiControlFactory uiControlFactory, Slot310TileMapOptimizationBoundsController optimizationBoundsController)
        {
            _optimizationBoundsController = optimizationBoundsController;
            _uiControlFactory = uiControlFactory;
        }
        public Task CreateAsync<T>(TileMap tileMap, TileMapConfiguration tileMapConfiguration,
            CancellationToken token) where T : UiControl
        {
            var bound = _optimizationBoundsController.NewPartOfMapBound;
            // Ids 3 to 5 and -5 to -2 are accepted, both ends inclusive. The negative range is the
            // same one the FinalChest factory selects, so -3 passes here as well as there, while
            // -1 and 6 do not.
            return Task.WhenAll(tileMapConfiguration.PrizeConfigs
                .Where(prizeConfig => (prizeConfig.PrizeId >= 3 && prizeConfig.PrizeId <= 5) ||
                                      (prizeConfig.PrizeId <= -2 && prizeConfig.PrizeId >= -5))
                .SelectMany(prizeConfig => prizeConfig.Positions
                    .Where(position => position.Row >= bound.Item1.Row && position.Row <= bound.Item2.Row)
                    .Select(prizePosition => tileMap.CreateAndSetupAsync<T>(_uiControlFactory, prizePosition,
                        prizeConfig.PrizeId.ToString(), 1, token))));

        }
    }
}
