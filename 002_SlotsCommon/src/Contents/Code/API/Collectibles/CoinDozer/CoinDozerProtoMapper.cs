/*
 * Turns the protobuf chip-movement message into the immutable CoinDozerDropChipResponse. Each
 * added prize becomes an id plus a ChipRewardResponse. Each chip-position snapshot becomes the
 * chips still on the board and the chips that fell, with coordinates cast to float and the fallen
 * position passed on as text. Every level is materialized with ToList, so reading the result never
 * re-runs the projections.
 */
using System.Linq;
using CoinDozerProto = ZALVETIA.Common.Protobuf.CoinDozer;

namespace Slots.Common.API.Model.CoinDozer
{
    public static class CoinDozerProtoMapper
    {
        /// <summary>
        /// An extension method, called as response.MapFromCoinDozerDropChipProtoResponse(). The
        /// explicit float casts can round the proto coordinates. fallenPosition goes through
        /// ToString, and FallenChipInfoResponse then parses it case-insensitively; a name that
        /// matches no enum member becomes the enum's default value.
        /// </summary>
        public static CoinDozerDropChipResponse MapFromCoinDozerDropChipProtoResponse
            (this CoinDozerProto.ChipsMovementsInfoProto response) =>
            new CoinDozerDropChipResponse(response.addedPrizes.Select(x =>
                                                                          new CoinDozerAddPrizeResponse(x.id,
                                                                              new ChipRewardResponse(x.reward.bundleId,
                                                                                                     x.reward.jackpot))).ToList(),
                                          response.chipsPositions.Select(x => new DropChipPositionsResponse(
                                                                             x.chipsOnBoard.Select(c => new ChipInfoResponse(c.id,
                                                                                                                             new PositionResponse((float)c.position.oxPosition,
                                                                                                                                                  (float)c.position.oyPosition))).ToList(),
                                                                             x.fallenChips.Select(c => new FallenChipInfoResponse(new ChipInfoResponse(c.chip.id,
                                                                                                                                                  new PositionResponse((float)c.chip.position.oxPosition,
                                                                                                                                                                       (float)c.chip.position.oyPosition)),
                                                                                                                                  c.fallenPosition.ToString())).ToList())).ToList());
    }
}
