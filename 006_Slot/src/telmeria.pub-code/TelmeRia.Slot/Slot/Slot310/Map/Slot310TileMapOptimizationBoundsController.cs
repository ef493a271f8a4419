/*
 * Keeps row bounds of the tile map around the character: the whole kept window, the strip newly
 * added in front and the strip left behind. CalculateBounds opens a window six rows either side of
 * the character's row across columns 0 to MaxWidth. RecalculateBounds then reads the latest move
 * destination and moves the window's minimum row to six rows before it, deriving both strips from
 * the previous window.
 */
using Monosyne.Scene.V3.Iso;
using System.Linq;
using TelmeRia.Shared.TileMapInfra.DataProvider;
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;
using TelmeRia.Shared.TileMapInfra.Models.TileMap;
using TelmeRia.Slot.Slot.Slot310.Map.Configs;
using Slots.Common;
using MoveType = TelmeRia.Shared.TileMapInfra.Models.MovementTileMap.OutOfBoundsType;

namespace TelmeRia.Slot.Slot.Slot310.Map.Factory
{
    public class Slot310TileMapOptimizationBoundsController
    {
        private readonly ITileMapDataProvider _dataProvider;
        private readonly Slot310TileMapConfig _mapConfig;

        #region BoundCells
        public (TileIndex min, TileIndex max) NewPartOfMapBound => _newPartOfMapBound;
        public (TileIndex min, TileIndex max) FullMapBound => _fullMapBound;
        public (TileIndex min, TileIndex max) PassedMapBound => _passedPartOfMapBound;

        /// <summary>
        /// Min sits above max in both coordinates, so any loop from min to max over it does
        /// nothing; it stands for no area.
        /// </summary>
        private static readonly (TileIndex min, TileIndex max) _undefinedBounds =
            (new TileIndex(int.MaxValue, int.MaxValue), new TileIndex(int.MinValue, int.MinValue));

        private (TileIndex min, TileIndex max) _fullMapBound;
        private (TileIndex min, TileIndex max) _newPartOfMapBound;
        private (TileIndex min, TileIndex max) _passedPartOfMapBound;

        #endregion

        #region Fields
        private TileIndex _lastCharacterPosition;
        public TileIndex LastCharacterPosition => _lastCharacterPosition;

        private bool _characterWasRepositioned;
        public bool CharacterWasRepositioned => _characterWasRepositioned;
        #endregion

        private const int _tilesBeforeCharacter = 6;
        private const int _tilesAfterCharacter = 6;

        public Slot310TileMapOptimizationBoundsController(ITileMapDataProvider dataProvider,
            Slot310TileMapConfig mapConfig)
        {
            _dataProvider = dataProvider;
            _mapConfig = mapConfig;
        }

        public void CalculateBounds()
        {
            var map = _dataProvider.GetTileMapModel();
            var oob = _dataProvider.GetTileMapWithMovement().OutOfBoundsModel;

            _newPartOfMapBound =
                _fullMapBound = (new TileIndex(0, map.CurrentPosition.Row - _tilesBeforeCharacter),
                    new TileIndex(_mapConfig.MaxWidth, map.CurrentPosition.Row + _tilesAfterCharacter));
            _lastCharacterPosition = map.CurrentPosition;
            // True when the movement data carries an out-of-bounds record of any type other than
            // None.
            _characterWasRepositioned = oob is not null && oob.Type != MoveType.None;

            _passedPartOfMapBound = _undefinedBounds;
        }

        public void RecalculateBounds()
        {
            var map = _dataProvider.GetTileMapWithMovement();
            var currentPosition = map.Map.CurrentPosition;
            // Unfinished moves use the last completed move on the map, or the map's current
            // position when there is none. Finished moves use the last move of the last move
            // story, and Last throws if either list is empty.
            if (map.MovesResultType != "FINISH")
            {
                var lastMove = map.Map.CompletedMoves.Moves.LastOrDefault();
                if (lastMove is not null)
                {
                    currentPosition = lastMove.Destination;
                }
            }
            else
            {
                var lastMoveStory = map.CompletedMoves.Last();
                var lastMove = lastMoveStory.Moves.Last();
                currentPosition = lastMove.Destination;
            }

            _lastCharacterPosition = currentPosition;
            // Still on the start row: both strips become undefined and the full window is kept
            // unchanged.
            if (map.Start.Row == currentPosition.Row)
            {
                _newPartOfMapBound = _undefinedBounds;
                _passedPartOfMapBound = _undefinedBounds;
                return;
            }

            var topLeftTiTile = new TileIndex(0, currentPosition.Row - _tilesBeforeCharacter);
            // Reads the old full minimum, so this must run before that minimum is overwritten
            // below. Example: window rows 4 to 16 and character now on row 7 give a new part of
            // rows 1 to 3, a full window of rows 1 to 16 and a passed part of rows 13 to 16.
            _newPartOfMapBound =
                (topLeftTiTile, new TileIndex(_mapConfig.MaxWidth, _fullMapBound.min.Row - 1));
            _fullMapBound.min = topLeftTiTile;
            _passedPartOfMapBound = (new TileIndex(0, currentPosition.Row + _tilesAfterCharacter), _fullMapBound.max);
        }
    }
}
