/*
 * Scatters overlay items at random over unvisited tiles that hold prize id 0, limited to the rows
 * of the new map part. Candidates come from the tile map model of the data provider, not from the
 * configuration. Each candidate is kept or dropped by a random draw before the row bound applies,
 * and the kept ones are created in parallel with a random resource key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.Config;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.Enums;
using TelmeRia.Shared.TileMapInfra.ItemFactory;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3.Iso;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot310.Map.Factory.ItemFactory.Prizes
{
    public class Slot310MapOverlayFactory : ITileMapItemFactory
    {
        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly ITileMapDataProvider _mapDataProvider;
        private readonly Slot310TileMapOptimizationBoundsController _optimizationBoundsController;
        public TileMapItemType TileMapItemType => TileMapItemType.Overlay;

        /// <summary>
        /// These three ranges feed RandomUtils.Next. One value is drawn from the full range and
        /// compared with a lower threshold drawn from the bottom range and an upper threshold drawn
        /// from the top range.
        /// </summary>
        private readonly Range _fullProbabilityRange = new Range(0, 1000);
        private readonly Range _bottomProbabilityRange = new Range(210, 430);
        private readonly Range _topProbabilityRange = new Range(550, 670);
        
        public Slot310MapOverlayFactory(ISlotUiControlFactory uiControlFactory, ITileMapDataProvider mapDataProvider, Slot310TileMapOptimizationBoundsController optimizationBoundsController)
        {
            _uiControlFactory = uiControlFactory;
            _mapDataProvider = mapDataProvider;
            _optimizationBoundsController = optimizationBoundsController;
        }
        public Task CreateAsync<T>(TileMap tileMap, TileMapConfiguration tileMapConfiguration,
            CancellationToken token) where T : UiControl
        {
            var tileMapModel = _mapDataProvider.GetTileMapModel();
            var noVisitedTileIndexes = tileMapModel.GetNoVisitedTileIndexesByPrizeId(0);

            var positionsForOverlap = noVisitedTileIndexes.ToList();

            var allCount = positionsForOverlap.Count;

            var listForOverlay = new List<TileIndex> {};
            foreach (var prizePosition in positionsForOverlap)
            {
                var probability = RandomUtils.Next(_fullProbabilityRange.Min, _fullProbabilityRange.Max);
                // A tile is kept only when its draw lies strictly between the two thresholds,
                // which are drawn anew for each tile. With a lower threshold of 300 and an upper
                // one of 600, a draw of 500 is kept, while 650 or 300 is not.
                if (probability > RandomUtils.Next(_bottomProbabilityRange.Min, _bottomProbabilityRange.Max)
                    && probability < RandomUtils.Next(_topProbabilityRange.Min, _topProbabilityRange.Max))
                    listForOverlay.Add(prizePosition);
            }
            // The row filter runs after the random pass, so tiles outside the bound still use up
            // draws.
            var bound = _optimizationBoundsController.NewPartOfMapBound;
            return Task.WhenAll(listForOverlay
                .Where(position => position.Row >= bound.Item1.Row && position.Row <= bound.Item2.Row)
                .Select(i => tileMap.CreateAndSetupAsync<T>(_uiControlFactory, i,
                    RandomUtils.Next(0, 3).ToString(), 1, token)));
        }
    }
}
