/*
 * Outcome of a bonus spin: total, mega-bonus and friends amounts, segments, winning id, friends
 * percent and bonus id. SuperBonusSpinResult extends it.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Bonus
{
    public class SpinResult
    {
        public double TotalAmount { get; set; }
        public double MegaBonusAmount { get; set; }
        public double FriendsBonusAmount { get; set; }
        public List<MegaBonusSegment> BonusSegments { get; set; }
        public int WinId { get; set; }
        public int FriendsPercent { get; set; }
        public long BonusId { get; set; }
    }
}
