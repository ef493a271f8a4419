namespace ZALVETIA.Common.Model.DailyBonus
{
    /// <summary>
    /// What the daily bonus wheel won: the segment it stops on and the parts of the total shown on the score bar.
    /// </summary>
    public class DailyBonusWinInfo
    {
        public int SegmentId { get; set; }

        public long DailyBonusAmount { get; set; }

        public long FriendsBonusAmount { get; set; }

        public long FriendsCount { get; set; }

        public long HouseBonusAmount { get; set; }

        public long HousePercent { get; set; }

        public int Multiplier { get; set; }

        public long TotalWinAmount { get; set; }
    }
}
