/*
 * Creates mini-map tile, prize, character and path controls through the slot control factory,
 * positions each one and adds it to a given container. Tiles and prizes are placed from their grid
 * index by GetPositionOnMiniMap, while character and path controls take a ready position from the
 * caller. Only prizes get an explicit draw order, derived from their index so that prizes further
 * along a row, or on a later row, get larger values.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.TileMapInfra.MiniMap;
using TelmeRia.Slot.Slot.Slot310.MiniMap.Data;
using TelmeRia.Slot.Slot.Slot310.MiniMap.UiControls;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot310.MiniMap.Factory
{
    public class Slot310MiniMapItemFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;
        
        /// <summary>
        /// Spacing factor for prize draw orders; with 2, neighbouring prizes on a row differ by 2,
        /// leaving one unused value between them.
        /// </summary>
        private int _drawOrderStepMultiplier = 2;

        public Slot310MiniMapItemFactory(ISlotUiControlFactory controlFactory)
        {
            _controlFactory = controlFactory;
        }

        public async Task<Slot310TileMiniMapUiControl> CreateTileAsync(ContainerNode container, TileIndex tileIndex, 
            MiniMapSizeData miniMapSizeData, CancellationToken token)
        {
            var tile = await _controlFactory.CreateAndInitializeAsync<Slot310TileMiniMapUiControl>(token);
            tile.TransformModel.Position = GetPositionOnMiniMap(tileIndex, miniMapSizeData);
            container.AddChild(tile);

            return tile;
        }
        
        public async Task<Slot310PrizeMiniMapUiControl> CreatePrizeAsync(ContainerNode container, TileIndex tileIndex, 
            MiniMapSizeData miniMapSizeData, int prizeId, CancellationToken token)
        {
            // The prize id goes to the control factory as an extra creation argument.
            var prize = await _controlFactory.CreateAndInitializeAsync<Slot310PrizeMiniMapUiControl>(token, prizeId);
            prize.TransformModel.Position = GetPositionOnMiniMap(tileIndex, miniMapSizeData);
            // TileWidth is truncated to an int before it becomes the row multiplier, so a width of
            // 100.7 counts as 100.
            prize.DrawOrder = GenerateDrawOrder(tileIndex, (int)miniMapSizeData.TileWidth, _drawOrderStepMultiplier);
            container.AddChild(prize);

            return prize;
        }
        
        public async Task<Slot310CharacterMiniMapUiControl> CreateCharacterAsync(ContainerNode container, 
            Vector2D position, CancellationToken token)
        {
            var characterView = await _controlFactory.CreateAndInitializeAsync<Slot310CharacterMiniMapUiControl>(token);
            characterView.TransformModel.Position = position;
            container.AddChild(characterView);

            return characterView;
        }
        
        public async Task<Slot310MiniMapPathUiControl> CreatePathAsync(ContainerNode container, Vector2D position, 
            string direction, CancellationToken token)
        {
            var characterView = await _controlFactory.CreateAndInitializeAsync<Slot310MiniMapPathUiControl>(token, direction);
            characterView.TransformModel.Position = position;
            container.AddChild(characterView);

            return characterView;
        }

        public Task<Slot310MiniMapPathUiControl> CreatePathAsync(ContainerNode container, Vector2D position, 
            IsoDirection toCurrent, IsoDirection toNext, CancellationToken token)
        {
            // Concatenates the enum names of toCurrent and toNext with no separator, and that
            // string becomes the path control's creation argument.
            return CreatePathAsync(container, position, $"{toCurrent}{toNext}", token);
        }

        /// <summary>
        /// Maps a grid index to a local position in the container: column 3, row 2 with 100×80
        /// tiles gives (300, 160). Rows grow along Y with no extra offset.
        /// </summary>
        public Vector2D GetPositionOnMiniMap(TileIndex tileIndex, MiniMapSizeData mapSizeData)
        {
            return new Vector2D(tileIndex.Column * mapSizeData.TileWidth, 
                tileIndex.Row * mapSizeData.TileHeight);
        }

        /// <summary>
        /// Row-major order scaled by step: with tile width 100 and step 2, column 3, row 2 gives (3
        /// + 2 × 100) × 2 = 406, and column 4 on the same row gives 408.
        /// </summary>
        private int GenerateDrawOrder(in TileIndex index, int tileWidth, int step)
        {
            return (index.Column + index.Row * tileWidth) * step;
        }
    }
}
