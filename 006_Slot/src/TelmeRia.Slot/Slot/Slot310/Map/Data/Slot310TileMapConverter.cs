/*
 * Re-expresses tile-map models from walkable-area coordinates into whole-map coordinates, using
 * the offsets in Slot310TileMapConfig. Each public conversion copies the model first and rewrites
 * the positions in the copy. These include moves, the start and current positions and walkable
 * cells. They also include the positions inside prize, out-of-bounds and finish records.
 * Sub-models marked None are passed through unchanged.
 */
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;
using TelmeRia.Shared.TileMapInfra.Models.TileMap;
using TelmeRia.Slot.Slot.Slot310.Map.Configs;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Slot.Slot.Slot310.Map.Data
{
    public class Slot310TileMapConverter
    {
        private readonly Slot310TileMapConfig _mapConfig;

        public Slot310TileMapConverter(Slot310TileMapConfig mapConfig)
        {
            _mapConfig = mapConfig;
        }

        public TileMapWithMovement ConvertToTileMapWithNotWalkableTiles(TileMapWithMovement model)
        {
            var result = model.Copy();
            // Every move's source and destination are shifted; for example walkable (0, 0) becomes
            // map column 6, row 55.
            foreach (var completedMoves in result.CompletedMoves)
            {
                foreach (var move in completedMoves.Moves)
                {
                    move.Destination = GetPosition(move.Destination);
                    move.Source = GetPosition(move.Source);
                }
            }

            result.Start = GetPosition(result.Start);
            // The map goes through ConvertToTileMapModel, which copies it again and shifts its own
            // cells and moves.
            result.Map = ConvertToTileMapModel(result.Map);
            // PrizeInfo is read from the input model rather than the copy. The result is a new
            // object unless it is None.
            result.PrizeInfo = ConvertToPrizeInfo(model.PrizeInfo);
            result.OutOfBoundsModel = ConvertToOutOfBoundsModel(result.OutOfBoundsModel);
            result.FinishInfoModel = ConvertToFinalInfoModel(result.FinishInfoModel);
            return result;
        }

        private FinishInfoModel ConvertToFinalInfoModel(FinishInfoModel finishInfoModel)
        {
            if (FinishInfoModel.IsNone(finishInfoModel))
            {
                return finishInfoModel;
            }

            return new FinishInfoModel
            {
                PrizeInfo = ConvertToPrizeInfo(finishInfoModel.PrizeInfo),
                FinishPosition = GetPosition(finishInfoModel.FinishPosition)
            };
        }

        /// <summary>
        /// Edge and Out are shifted and Type is carried over unchanged.
        /// </summary>
        private OutOfBoundsModel ConvertToOutOfBoundsModel(OutOfBoundsModel boundsModel)
        {
            if (OutOfBoundsModel.IsNone(boundsModel))
            {
                return boundsModel;
            }

            return new OutOfBoundsModel
            {
                Edge = GetPosition(boundsModel.Edge),
                PrizeInfo = ConvertToPrizeInfo(boundsModel.PrizeInfo),
                Out = GetPosition(boundsModel.Out),
                Type = boundsModel.Type
            };
        }

        /// <summary>
        /// Builds a new record instead of editing in place. Only Position changes; the other fields
        /// are carried over and the descriptions are copied.
        /// </summary>
        private PrizeInfo ConvertToPrizeInfo(PrizeInfo model)
        {
            if (PrizeInfo.IsNone(model))
            {
                return model;
            }

            return new PrizeInfo
            {
                Id = model.Id,
                FakeId = model.FakeId,
                Type = model.Type,
                PrizeDescriptions = model.PrizeDescriptions.Copy(),
                Position = GetPosition(model.Position)
            };
        }

        public TileMapModel ConvertToTileMapModel(TileMapModel model)
        {
            var result = model.Copy();
            // The map size becomes the whole-map size, 25 by 62, because the positions now address
            // the whole grid.
            result.MapSize = _mapConfig.MapSize;
            foreach (var cell in result.WalkableCells)
            {
                cell.Position = GetPosition(cell.Position);
            }

            foreach (var move in result.CompletedMoves.Moves)
            {
                move.Destination = GetPosition(move.Destination);
                move.Source = GetPosition(move.Source);
            }

            result.CurrentPosition = GetPosition(result.CurrentPosition);
            return result;
        }

        /// <summary>
        /// The column gains 6 and the row becomes 55 minus the row, so walkable (column 3, row 10)
        /// lands at map (9, 45).
        /// </summary>
        private TileIndex GetPosition(TileIndex position)
        {
            return new TileIndex(_mapConfig.GetWalkableColumnToWholeMapColumn(position.Column), _mapConfig.GetWalkableRowToWholeMapRow(position.Row));
        }
    }
}
