/*
 * Carries the result of one treasure-hunt move: whether the game finished, the step taken, the new
 * position, the extra-pick balance and any rewards won.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.ExtraPick;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.TreasureHunt
{
    public class GameMoveResponse
    {
        public bool Finished { get; set; }
        public int StepValue { get; set; }
        public int Position { get; set; }
        public ExtraPickBalanceDto ExtraPickBalance { get; set; }
        public IList<BenefitInfo> RewardInfo { get; set; }
    }
}
