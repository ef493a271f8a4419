/*
 * Result of one album move: updated user state, rewards, checkpoint rewards and a finish reward.
 * Rewards resolves to the obsolete Reward class declared in this Album namespace.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.Album
{
    public class MoveResponse
    {
        public StateResponse UserState { get; set; }
        public IEnumerable<Reward> Rewards { get; set; }
        public IEnumerable<CheckpointRewardResponse> CheckpointRewards { get; set; }
        public FinishRewardResponse FinishReward { get; set; }
    }
}
