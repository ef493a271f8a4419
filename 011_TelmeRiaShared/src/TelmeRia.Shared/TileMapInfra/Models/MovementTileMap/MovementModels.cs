using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3.Iso;
using TelmeRia.Shared.TileMapInfra.Models.TileMap;

namespace TelmeRia.Shared.TileMapInfra.Models.MovementTileMap
{
    // One step of the character: its direction, the cell it left and the cell it reached.
    public class Move
    {
        public IsoDirection Direction { get; set; }
    }

    public class CompletedMove
    {
        public Move Move { get; set; }
        public TileIndex Source { get; set; }
        public TileIndex Destination { get; set; }
    }

    // A group of steps made in one go.
    public class CompletedMoves
    {
        public List<CompletedMove> Moves { get; set; } = new List<CompletedMove>();

        public CompletedMoves Copy() => new CompletedMoves { Moves = Moves?.ToList() ?? new List<CompletedMove>() };
    }

    public class PrizeDescriptions
    {
        public static readonly PrizeDescriptions None = new PrizeDescriptions();

        public int? BonusId { get; set; }
        public double? Coins { get; set; }
        public int? FreeSpinsCount { get; set; }
        public int? JackpotId { get; set; }

        public PrizeDescriptions Copy() => new PrizeDescriptions { BonusId = BonusId, Coins = Coins, FreeSpinsCount = FreeSpinsCount, JackpotId = JackpotId };
    }

    // The prize on a cell.
    public class PrizeInfo
    {
        public static readonly PrizeInfo None = new PrizeInfo { Type = PrizeType.None, PrizeDescriptions = PrizeDescriptions.None };

        public static bool IsNone(PrizeInfo prizeInfo) => prizeInfo == null || prizeInfo == None;

        public int Id { get; set; }
        public int FakeId { get; set; }
        public PrizeType Type { get; set; }
        public PrizeDescriptions PrizeDescriptions { get; set; }
        public TileIndex Position { get; set; }
    }

    // The character stepped off the map at Edge to Out; saved or not.
    public class OutOfBoundsModel
    {
        public static readonly OutOfBoundsModel None = new OutOfBoundsModel { Type = OutOfBoundsType.None, PrizeInfo = PrizeInfo.None };

        public static bool IsNone(OutOfBoundsModel model) => model == null || model == None;

        public TileIndex Edge { get; set; }
        public TileIndex Out { get; set; }
        public PrizeInfo PrizeInfo { get; set; }
        public OutOfBoundsType Type { get; set; }
    }

    // The character reached the map's finish.
    public class FinishInfoModel
    {
        public static readonly FinishInfoModel None = new FinishInfoModel { PrizeInfo = PrizeInfo.None };

        public static bool IsNone(FinishInfoModel model) => model == null || model == None;

        public TileIndex FinishPosition { get; set; }
        public PrizeInfo PrizeInfo { get; set; }
    }

    // A spin's movement on the tile map: the map after it, the move groups and what they led to.
    public class TileMapWithMovement
    {
        // No movement (no spin moved the character yet).
        public static readonly TileMapWithMovement None = new TileMapWithMovement();

        public static bool IsNone(TileMapWithMovement model) => model == null || model == None;

        public TileMapModel Map { get; set; }
        public IList<CompletedMoves> CompletedMoves { get; set; } = new List<CompletedMoves>();
        public string MovesResultType { get; set; }
        public TileIndex Start { get; set; }
        public PrizeInfo PrizeInfo { get; set; } = PrizeInfo.None;
        public OutOfBoundsModel OutOfBoundsModel { get; set; } = OutOfBoundsModel.None;
        public FinishInfoModel FinishInfoModel { get; set; } = FinishInfoModel.None;

        // The prize the movement ended with: the cell's, else the one for leaving the map, else the finish's.
        public PrizeInfo GetPrizeInfo()
        {
            if (PrizeInfo != null && PrizeInfo != PrizeInfo.None) return PrizeInfo;
            if (OutOfBoundsModel?.PrizeInfo != null && OutOfBoundsModel.PrizeInfo != PrizeInfo.None) return OutOfBoundsModel.PrizeInfo;
            return FinishInfoModel?.PrizeInfo ?? PrizeInfo.None;
        }

        public TileMapWithMovement Copy() => new TileMapWithMovement
        {
            Map = Map?.Copy(),
            CompletedMoves = CompletedMoves?.Select(m => m.Copy()).ToList() ?? new List<CompletedMoves>(),
            MovesResultType = MovesResultType,
            Start = Start,
            PrizeInfo = PrizeInfo,
            OutOfBoundsModel = OutOfBoundsModel,
            FinishInfoModel = FinishInfoModel
        };
    }
}
