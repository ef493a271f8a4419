/*
 * Turns raw game progress data into UI values: a board id, the prize list, and an absolute UTC end
 * time computed from a relative millisecond count. GamePrizeInfo folds a positive coin amount into
 * its rewards when it is built.
 */
using System;
using System.Collections.Generic;
using Slots.Common.API.Model.SkuData;
using Slots.Common.RewardsCommon.SkuModel;

namespace ZALVETIA.Common.UI.Model.ReelTravelers
{
    public class ReelTravelersGameProgressInfo
    {
        public int BoardId { get; }
        public IEnumerable<GamePrizeInfo> Rewards { get; }
        public DateTime GameTime { get; }

        public ReelTravelersGameProgressInfo(int boardId, long gameTime, List<GamePrizeInfo> rewards)
        {
            BoardId = boardId;
            Rewards = rewards;
            // gameTime is a duration from now in milliseconds. For example, 60000 gives UtcNow
            // plus one minute, while zero or a negative value gives DateTime.MinValue.
            GameTime = gameTime > 0
                ? DateTime.UtcNow + TimeSpan.FromMilliseconds(gameTime)
                : DateTime.MinValue;
        }
    }

    public class GamePrizeInfo
    {
        public PrizeType Type { get; }
        public SkuRewards Rewards { get; }

        public GamePrizeInfo(PrizeType prizeType, SkuRewards rewards, long coinsAmount)
        {
            Type = prizeType;
            Rewards = rewards;
            // A coins entry is attached, with 0 as the first argument of AttachReward, only when
            // coinsAmount is above zero.
            if (coinsAmount > 0)
            {
                Rewards.AttachReward(0, new CoinsSkuData { Amount = coinsAmount });
            }
        }
    }
}
