/*
 * Plays the character falling off the map when the out-of-bounds case is not saved, then resets
 * the tile map flow. It takes the out and edge tiles from the tile map data and targets one more
 * tile beyond the out tile in the same row. The fall must finish before the reset starts.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot310.Map.Char;
using TelmeRia.Slot.Slot.Slot310.Map.Factory;
using TelmeRia.Slot.Slot.Slot310.Map.UiControls.Character;
using Monosyne.Scene.V3.Iso;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot310.Map.OutOfBoundsFlow.NotSavedOption
{
    public class Slot310JohnNotSavedOptionWorker : IWorker
    {
        private readonly Monosyne.Game _game;
        private readonly Slot310TileMapResetController _resetController;
        private readonly Slot310JohnOutOfBoundsController _outOfBoundsController;
        private readonly Slot310TileMapContentProvider _mapContentProvider;
        private readonly ITileMapDataProvider _mapDataProvider;

        public Slot310JohnNotSavedOptionWorker(
            Monosyne.Game game,
            Slot310TileMapResetController resetController,
            Slot310JohnOutOfBoundsController outOfBoundsController,
            Slot310TileMapContentProvider mapContentProvider,
            ITileMapDataProvider mapDataProvider)
        {
            _game = game;
            _resetController = resetController;
            _outOfBoundsController = outOfBoundsController;
            _mapContentProvider = mapContentProvider;
            _mapDataProvider = mapDataProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            var tileMapWithMovement = _mapDataProvider.GetTileMapWithMovement();
            var outOfBounds = tileMapWithMovement.OutOfBoundsModel;
            // Edge.Column 5 and Out.Column 6 give 1; 5 and 4 give -1.
            var offset = outOfBounds.Out.Column - outOfBounds.Edge.Column;
            var characterView = _mapContentProvider.GetCharacterView<Slot310CharacterUiControl>();
            var character = _mapContentProvider.GetCharacter(0);
            // The target is one more column past the out tile: with offset 1 and Out.Column 6 it
            // is column 7, same row.
            var target = new TileIndex(outOfBounds.Out.Column+offset, outOfBounds.Out.Row);
            // The direction string is offset plus one, so offset 1 gives "2" and offset -1 gives
            // "0".
            await _outOfBoundsController.FallAsync(_mapContentProvider.TileMapNode, character, characterView, target, (offset+1).ToString(), token);
            
            // The reset runs only after both parts of the fall have completed.
            await _resetController.ResetFlowAsync(token);
        }
    }
}
