using Slots.Common.Managers.TotalRewardSocial;

namespace ZALVETIA.Common.Managers.TotalRewardSocial
{
    /// <summary>
    /// The user's Playtika Rewards (Total Rewards Social) status.
    /// </summary>
    public class TrsStatus
    {
        public bool Enabled { get; set; }

        public TrsStatusType Status { get; set; }

        public long StatusPoints { get; set; }

        public string TrAccountId { get; set; }

        public bool TrEnabled { get; set; }

        public long LevelUpStatusPoints { get; set; }
    }
}
