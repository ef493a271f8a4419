/*
 * Converts server tile-map DTOs into client models. ConvertToTileMap flattens the nested cell grid
 * into one list of walkable cells and copies size, completed moves and current position.
 * ConvertToTileMapWithMovement wraps that map with grouped move lists, a start tile and optional
 * prize, out-of-bounds and finish data. A null optional section becomes the matching None model.
 * Unknown prize and out-of-bounds codes fall back to None, but an unknown direction throws.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TelmeRia.Shared.TileMapInfra.Models.MovementTileMap;
using TelmeRia.Shared.TileMapInfra.Models.TileMap;
using Monosyne;
using Monosyne.Scene.V3.Iso;
using Slots.Common.API.Model.Machine.TileMap;
using Slots.Common.API.Model.Machine.TileMapMovement;

namespace TelmeRia.Shared.TileMapInfra.Converters
{
    public class DefaultTileMapConverter : ITileMapConverter
    {
        public TileMapModel ConvertToTileMap(TileMapDto dto)
        {
            // Flattens in outer-list order: two inner lists of 3 cells give 6 cells, the first
            // list's cells first. Each cell copies its visit count, prize id and position.
            var cells = dto.Cells.SelectMany(item => item.Select(cell =>
                new TileCell
                {
                    TimesVisited = cell.TimesVisited,
                    PrizeId = cell.PrizeId,
                    Position = new TileIndex
                    {
                        Column = cell.Position.Column,
                        Row = cell.Position.Row
                    }
                })).ToList();
            // The size is built from columns first, then rows. This model's CompletedMoves comes
            // from the DTO's flat move list, not the grouped lists.
            return new TileMapModel
            {
                WalkableCells = cells,
                MapSize = new Size(dto.Size.Columns, dto.Size.Rows),
                CompletedMoves = ConvertToCompletedMoves(dto.CompletedMoves),
                CurrentPosition = new TileIndex
                {
                    Column = dto.CurrentPosition.Column,
                    Row = dto.CurrentPosition.Row
                }
            };
        }
        /// <summary>
        /// The map is converted with ConvertToTileMap. Moves come as groups, and each optional
        /// section uses its own None fallback.
        /// </summary>
        public TileMapWithMovement ConvertToTileMapWithMovement(TileMapWithMovementDto dto)
        {
            return new TileMapWithMovement
            {
                Map = ConvertToTileMap(dto.GameMap),
                CompletedMoves = ConvertToTileMapMoveGroups(dto.CompletedMoves),
                MovesResultType = dto.MovesResultType,
                Start = new TileIndex(dto.Start.Column, dto.Start.Row),
                PrizeInfo = ConvertToPrizeInfo(dto.PrizeInfo),
                OutOfBoundsModel = ConvertToOutOfBounds(dto.OutOfBoundsInfo),
                FinishInfoModel = ConvertToFinishInfoModel(dto.FinishInfo),
            };
        }

        /// <summary>
        /// A null DTO yields PrizeInfo.None. Otherwise type and details go through their own
        /// converters, and details have a None case of their own.
        /// </summary>
        private PrizeInfo ConvertToPrizeInfo(PrizeDto dto)
        {
            if (dto != null)
            {
                return new PrizeInfo
                {
                    Id = dto.Id,
                    FakeId = dto.FakeId,
                    Type = ConvertToPrizeType(dto.Type),
                    PrizeDescriptions = ConvertToPrizeDescription(dto.Details),
                    Position = new TileIndex(dto.Position.Column, dto.Position.Row)
                };
            }
            return PrizeInfo.None;
        }

        /// <summary>
        /// Each move keeps its source and destination. Its direction goes through ConvertToIso, so
        /// one unsupported direction makes the whole conversion throw.
        /// </summary>
        private CompletedMoves ConvertToCompletedMoves(IList<CompletedMoveDto> moves)
        {
            return new CompletedMoves
            {
                Moves = moves.Select(i => new CompletedMove()
                {
                    Move = new Move
                    {
                        Direction = ConvertToIso(i.Direction)
                    },
                    Destination = new TileIndex(i.Destination.Column, i.Destination.Row),
                    Source = new TileIndex(i.Source.Column, i.Source.Row)
                }).ToList()
            };
        }

        /// <summary>
        /// A null DTO yields OutOfBoundsModel.None. Otherwise edge and out tiles are copied, and
        /// prize and type are converted with their own fallbacks.
        /// </summary>
        private OutOfBoundsModel ConvertToOutOfBounds(OutOfBoundsDto outOfBoundsDto)
        {
            if (outOfBoundsDto != null)
            {
                return new OutOfBoundsModel
                {
                    Edge = new TileIndex(outOfBoundsDto.Edge.Column, outOfBoundsDto.Edge.Row),
                    Out = new TileIndex(outOfBoundsDto.Out.Column, outOfBoundsDto.Out.Row),
                    PrizeInfo = ConvertToPrizeInfo(outOfBoundsDto.Prize),
                    Type = ConvertToOutOfBoundsType(outOfBoundsDto.Type)
                };
            }
            return OutOfBoundsModel.None;
        }

        /// <summary>
        /// A null DTO yields FinishInfoModel.None; otherwise the finish tile and converted prize
        /// are kept.
        /// </summary>
        private FinishInfoModel ConvertToFinishInfoModel(FinishInfoDto finishInfoDto)
        {
            if (finishInfoDto != null)
            {
                return new FinishInfoModel
                {
                    FinishPosition = new TileIndex(finishInfoDto.Finish.Column, finishInfoDto.Finish.Row),
                    PrizeInfo = ConvertToPrizeInfo(finishInfoDto.Prize)
                };
            }
            return FinishInfoModel.None;
        }

        /// <summary>
        /// Copies bonus, coin, free-spin and jackpot values, or returns PrizeDescriptions.None for
        /// null details.
        /// </summary>
        private PrizeDescriptions ConvertToPrizeDescription(PrizeDetails prizeDetails)
        {
            if (prizeDetails != null)
            {
                return new PrizeDescriptions
                {
                    BonusId = prizeDetails.BonusId,
                    Coins = prizeDetails.Coins,
                    FreeSpinsCount = prizeDetails.FreeSpins,
                    JackpotId = prizeDetails.JackpotId,
                };
            }

            return PrizeDescriptions.None;
        }
        /// <summary>
        /// Keeps the grouping and order: input [[a,b],[c]] gives two CompletedMoves with 2 and 1
        /// moves.
        /// </summary>
        private IList<CompletedMoves> ConvertToTileMapMoveGroups(IEnumerable<IList<CompletedMoveDto>> dtos)
        {
            IList<CompletedMoves> moves = new List<CompletedMoves>();
            foreach (var completedMoveDtoses in dtos)
            {
                var convertedMove = new CompletedMoves {Moves = completedMoveDtoses.Select(i => new CompletedMove()
                {
                    Move = new Move()
                    {
                        Direction = ConvertToIso(i.Direction)
                    },
                    Destination = new TileIndex(i.Destination.Column, i.Destination.Row),
                    Source = new TileIndex(i.Source.Column, i.Source.Row)
                }).ToList()};
                moves.Add(convertedMove);
            }
            return moves;
        }
        /// <summary>
        /// Matches exact upper-case codes. Any other string, null included, maps to PrizeType.None.
        /// </summary>
        private PrizeType ConvertToPrizeType(string type)
        {
            switch (type)
            {
                case "BONUS":
                    return PrizeType.Bonus;
                case "CHEST":
                    return PrizeType.Chest;
                case "COINS":
                    return PrizeType.Coins;
                case "JACKPOT":
                    return PrizeType.Jackpot;
                case "NOTHING":
                    return PrizeType.Nothing;
                case "FREE_SPINS":
                    return PrizeType.FreeSpins;
                default:
                    return PrizeType.None;
            }
        }

        /// <summary>
        /// Only three directions are accepted: UP is N, LEFT is W, RIGHT is E. Any other value,
        /// null included, throws InvalidDataException with an empty message.
        /// </summary>
        private IsoDirection ConvertToIso(string direction)
        {
            switch (direction)
            {
                case "UP":
                    return IsoDirection.N;
                case "LEFT":
                    return IsoDirection.W;
                case "RIGHT":
                    return IsoDirection.E;
                default:
                    throw new InvalidDataException("");
            }
        }
        /// <summary>
        /// Exact codes map to Death or Saved; anything else, null included, maps to
        /// OutOfBoundsType.None.
        /// </summary>
        private OutOfBoundsType ConvertToOutOfBoundsType(string type)
        {
            switch (type)
            {
                case "DEATH":
                    return OutOfBoundsType.Death;
                case "SAVED":
                    return OutOfBoundsType.Saved;
                default:
                    return OutOfBoundsType.None;
            }
        }
    }
}
