/*
 * Immutable coin dozer models built from server data. CoinDozerConfigResponse holds the user's
 * chips, chip and bumper balances and a bumper flag, and turns a remaining-milliseconds count into
 * an absolute EndTime when it is built. Each chip pairs a ChipInfoResponse (an id and a 2D
 * position) with a reward. A drop response lists the added prizes and a series of board snapshots,
 * each with the chips on the board and the chips that fell. Several constructors replace a null
 * argument with an empty or default value, so consumers can read those properties without null
 * checks.
 */
using System;
using System.Collections.Generic;

namespace Slots.Common.API.Model.CoinDozer
{
    public class CoinDozerConfigResponse
    {
        public IReadOnlyList<CoinDozerChipResponse> UserChips { get; }
        public long BumpersBalance { get; }
        public bool CanBumpersBeActive { get; }
        public DateTime EndTime { get; }
        public long ChipsBalance { get; }

        public CoinDozerConfigResponse(CoinDozerChipResponse[] userChips,
                                     long remainingMillis,
                                     long chipsBalance,
                                     long bumpersBalance,
                                     bool canBumpersBeActive)
        {
            // EndTime is fixed when the object is built. A remainingMillis of 90000 at 10:00:00
            // UTC gives 10:01:30, and a negative value puts EndTime in the past.
            EndTime = DateTime.UtcNow.AddMilliseconds(remainingMillis);
            ChipsBalance = chipsBalance;
            BumpersBalance = bumpersBalance;
            CanBumpersBeActive = canBumpersBeActive;
            // A null array becomes an empty one, so UserChips is never null.
            UserChips = userChips ?? Array.Empty<CoinDozerChipResponse>();
        }
    }

    public class CoinDozerChipResponse
    {
        public ChipInfoResponse ChipInfo { get; }
        public ChipRewardResponse ChipReward { get; }

        public CoinDozerChipResponse(ChipInfoResponse chip, ChipRewardResponse reward)
        {
            ChipInfo = chip;
            // A missing reward becomes bundle 0 with no jackpot, so ChipReward is never null.
            ChipReward = reward ?? new ChipRewardResponse(0, false);
        }
    }

    public class ChipInfoResponse
    {
        public long Id { get; }
        public PositionResponse Position { get; }

        public ChipInfoResponse(long id, PositionResponse position)
        {
            Id = id;
            Position = position;
        }
    }

    public class PositionResponse
    {
        public float OxPosition { get; }
        public float OyPosition { get; }

        public PositionResponse(float oxPosition, float oyPosition)
        {
            OxPosition = oxPosition;
            OyPosition = oyPosition;
        }
    }

    public class ChipRewardResponse
    {
        public long BundleId { get; }
        public bool Jackpot { get; }

        public ChipRewardResponse(long bundleId, bool jackpot)
        {
            BundleId = bundleId;
            Jackpot = jackpot;
        }
    }

    /// <summary>
    /// Holds the id and both coordinates flat, instead of nesting them as ChipInfoResponse and
    /// PositionResponse do.
    /// </summary>
    public class CoinDozerChipMovement
    {
        public CoinDozerChipMovement(long id, float oxPosition, float oyPosition)
        {
            Id = id;
            OxPosition = oxPosition;
            OyPosition = oyPosition;
        }

        public long Id { get; }
        public float OxPosition { get; }
        public float OyPosition { get; }
    }

    public class CoinDozerDropChipResponse
    {
        public IReadOnlyList<CoinDozerAddPrizeResponse> AddedPrizes { get; }
        public IReadOnlyList<DropChipPositionsResponse> DropChipPositions { get; }

        public CoinDozerDropChipResponse(IReadOnlyList<CoinDozerAddPrizeResponse> addedPrizes, IReadOnlyList<DropChipPositionsResponse> chipsPositions)
        {
            // Only AddedPrizes gets a fallback for null; DropChipPositions is stored as passed and
            // can be null.
            AddedPrizes = addedPrizes ?? Array.Empty<CoinDozerAddPrizeResponse>();
            DropChipPositions = chipsPositions;
        }
    }

    public class CoinDozerAddPrizeResponse
    {
        public long Id { get; }
        public ChipRewardResponse ChipReward { get; }

        public CoinDozerAddPrizeResponse(long id, ChipRewardResponse reward)
        {
            Id = id;
            ChipReward = reward;
        }
    }

    public class DropChipPositionsResponse
    {
        public IReadOnlyList<ChipInfoResponse> ChipsOnBoard { get; }
        public IReadOnlyList<FallenChipInfoResponse> FallenChips { get; }

        public DropChipPositionsResponse(IReadOnlyList<ChipInfoResponse> chipsOnBoard,
                                       IReadOnlyList<FallenChipInfoResponse> fallenChips)
        {
            ChipsOnBoard = chipsOnBoard;
            FallenChips = fallenChips;
        }
    }

    public class FallenChipInfoResponse
    {
        public ChipInfoResponse ChipInfo { get; }
        public FallenPositionsEnum FallenPosition { get; }

        /// <summary>
        /// Turns the text into an enum value at construction, so callers get a typed
        /// FallenPosition.
        /// </summary>
        public FallenChipInfoResponse(ChipInfoResponse chip, string fallenPosition)
        {
            ChipInfo = chip;
            // Matches names without regard to case. When parsing fails, including on null,
            // position keeps the enum's default value instead of throwing.
            Enum.TryParse(fallenPosition, true, out FallenPositionsEnum position);
            FallenPosition = position;
        }
    }

    public class CoinDozerDropCoinsRequest
    {
        public string[] dropChipPositions;
    }
}
