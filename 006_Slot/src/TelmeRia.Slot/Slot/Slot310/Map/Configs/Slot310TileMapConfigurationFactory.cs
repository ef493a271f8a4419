/*
 * Builds a TileMapConfiguration from several sources. The map size comes from the layout config
 * and the tile size from the height of a temporary metadata UI control. Each prize id gets one
 * entry holding its not-yet-visited positions, taken from the provider's current tile map model.
 * Each terrain band gets one tile group listing every cell in it. The metadata control exists only
 * to be measured.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.Config;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.Models.TileMap;
using Monosyne.Components;
using Monosyne.Scene.V3.Iso;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot310.Map.Configs
{
    public class Slot310TileMapConfigurationFactory : ITileMapConfigurationFactory
    {
        private readonly Slot310TileMapConfig _tileMapConfig;
        private readonly ITileMapDataProvider _tileMapDataProvider;
        private readonly ISlotUiControlFactory _controlFactory;

        public Slot310TileMapConfigurationFactory(Slot310TileMapConfig tileMapConfig, ITileMapDataProvider tileMapDataProvider, ISlotUiControlFactory controlFactory)
        {
            _tileMapConfig = tileMapConfig;
            _tileMapDataProvider = tileMapDataProvider;
            _controlFactory = controlFactory;
        }

        
        public async Task<TileMapConfiguration> CreateAsync(CancellationToken token)
        {
            var metaDataControl = await _controlFactory.CreateAndInitializeAsync<Slot310MetaDataUiControl>(token);
            var configuration = new TileMapConfiguration
            {
                MapSize = new Monosyne.Size(_tileMapConfig.MapSize.Width, _tileMapConfig.MapSize.Height),
                TileSize = metaDataControl.BoundingRect.Height 
            };
            // The control is only needed for its height, so it is released before the prizes and
            // tiles are set up.
            metaDataControl.Dispose();

            SetUpPrizes(configuration);
            SetUpTiles(configuration);
            return configuration;
        }

        private void SetUpPrizes(TileMapConfiguration configuration)
        {
            // The keys of PrizeNameById include -1 as well as the mini-map ids, so id -1 also gets
            // a prize entry.
            var tileMapModel = _tileMapDataProvider.GetTileMapModel();
            foreach (var prizeId in _tileMapConfig.PrizeNameById.Keys)
            {
                configuration.PrizeConfigs.Add(new PrizeConfig
                {
                    PrizeId = prizeId,
                    Positions = tileMapModel.GetNoVisitedTileIndexesByPrizeId(prizeId)
                });
            }
        }

        private void SetUpTiles(TileMapConfiguration configuration)
        {
			// Entries are added in this call order. The surface tag covers the sand columns 6 to
			// 18.
			configuration.TileConfigs.Add(CreateTileConfig("water_l", _tileMapConfig.WaterLRange.row, _tileMapConfig.WaterLRange.column));
			configuration.TileConfigs.Add(CreateTileConfig("water_r", _tileMapConfig.WaterRRange.row, _tileMapConfig.WaterRRange.column));
			configuration.TileConfigs.Add(CreateTileConfig("shore_l", _tileMapConfig.ShoreLRange.row, _tileMapConfig.ShoreLRange.column));
			configuration.TileConfigs.Add(CreateTileConfig("shore_r", _tileMapConfig.ShoreRRange.row, _tileMapConfig.ShoreRRange.column));
			configuration.TileConfigs.Add(CreateTileConfig("surface", _tileMapConfig.SandRange.row, _tileMapConfig.SandRange.column));
		}

        /// <summary>
        /// Both ranges are inclusive, so rows 0–61 by columns 0–4 give 62 × 5 = 310 indexes for
        /// water_l. TileIndex takes the column first and then the row.
        /// </summary>
        private TileConfig CreateTileConfig(string tileTag, Range rowRange, Range columnRange)
        {
            var tileConfig = new TileConfig
            {
                TileTag = tileTag
            };

            for (var i = rowRange.Min; i <= rowRange.Max; i++)
            {
                for (var j = columnRange.Min; j <= columnRange.Max; j++)
                {
                    tileConfig.TileIndexes.Add(new TileIndex(j, i));
                }
            }
            return tileConfig;
        }
    }
}
