/*
 * Result of one shot at a target id: the target's health against its total, its time left, regular
 * and purchased bomb counts, a SqueezyCoins count, and two reward lists, one in Rewards and one in
 * BoardRewards.
 */
using Slots.Common.API.Model.Reward;
using System.Collections.Generic;
namespace Slots.Common.API.Model.BombStrike
{
    public class BombStrikeShotResponse
    {
        public int TargetId { get; set; }
        public int Health { get; set; }
        public int TotalHealth { get; set; }
        public long TimeLeft { get; set; }
        public int RegularBombs { get; set; }
        public int PurchasedBombs { get; set; }
        public int SqueezyCoins { get; set; }
        public List<BenefitInfo> Rewards { get; set; }
        public List<BenefitInfo> BoardRewards { get; set; }
    }
}
