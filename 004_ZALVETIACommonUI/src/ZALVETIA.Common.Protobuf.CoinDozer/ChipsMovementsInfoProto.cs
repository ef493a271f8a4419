using System.Collections.Generic;
using ProtoBuf;

namespace ZALVETIA.Common.Protobuf.CoinDozer
{
    /// <summary>
    /// The coin dozer's answer to a dropped chip or to activated bumpers (CoinDozerApi): the prizes added to the board
    /// and the chips' positions after each movement.
    /// </summary>
    [ProtoContract]
    public class ChipsMovementsInfoProto
    {
        [ProtoMember(1)]
        public List<AddedPrizeProto> addedPrizes { get; } = new List<AddedPrizeProto>();

        [ProtoMember(2)]
        public List<ChipsPositionsProto> chipsPositions { get; } = new List<ChipsPositionsProto>();
    }

    [ProtoContract]
    public class AddedPrizeProto
    {
        [ProtoMember(1)]
        public long id { get; set; }

        [ProtoMember(2)]
        public ChipRewardProto reward { get; set; }
    }

    [ProtoContract]
    public class ChipRewardProto
    {
        [ProtoMember(1)]
        public long bundleId { get; set; }

        [ProtoMember(2)]
        public bool jackpot { get; set; }
    }

    [ProtoContract]
    public class ChipsPositionsProto
    {
        [ProtoMember(1)]
        public List<ChipInfoProto> chipsOnBoard { get; } = new List<ChipInfoProto>();

        [ProtoMember(2)]
        public List<FallenChipProto> fallenChips { get; } = new List<FallenChipProto>();
    }

    [ProtoContract]
    public class ChipInfoProto
    {
        [ProtoMember(1)]
        public long id { get; set; }

        [ProtoMember(2)]
        public PositionProto position { get; set; }
    }

    [ProtoContract]
    public class PositionProto
    {
        [ProtoMember(1)]
        public double oxPosition { get; set; }

        [ProtoMember(2)]
        public double oyPosition { get; set; }
    }

    [ProtoContract]
    public class FallenChipProto
    {
        [ProtoMember(1)]
        public ChipInfoProto chip { get; set; }

        [ProtoMember(2)]
        public FallenPositionProto fallenPosition { get; set; }
    }

    /// <summary>Where a chip fell off the board; its name is read as <c>FallenPositionsEnum</c>.</summary>
    [ProtoContract]
    public enum FallenPositionProto
    {
        LEFT = 0,
        RIGHT = 1,
        BOTTOM = 2
    }
}
