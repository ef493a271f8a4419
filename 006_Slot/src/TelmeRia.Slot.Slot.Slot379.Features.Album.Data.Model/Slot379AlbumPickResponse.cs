/*
 * Shapes the server reply to an album pick: the next route, the icons revealed and the watermarks
 * left, the coin balance, free-spin counters, any super free-spin award and the running sum of
 * pick rewards. The nested classes are plain property bags with no logic.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot379.Features.Album.Data.Model
{
    public class Slot379AlbumPickResponse
    {
        public NextRouteModel route { get; set; }

        public AlbumRewards albumRewards { get; set; }

        public UserBalance userBalance { get; set; }

        public Freespins freespins { get; set; }

        public SuperFreeSpinReward superFreeSpinReward { get; set; }

        public AlbumPickRewardsSum albumPickRewardsSum { get; set; }
    }

    public class AlbumRewards
    {
        /// <summary>
        /// Slot379AlbumDataProvider copies this into its WatermarksCount after each pick, so it
        /// becomes the count the rest of the game reads.
        /// </summary>
        public int availableWatermarks { get; set; }

        public List<SelectedIcon> selectedIcons { get; set; }
    }

    public class SelectedIcon
    {
        public int position { get; set; }

        /// <summary>
        /// The popup compares this with the string forms of Slot379AlbumRewardType to choose the
        /// item animation.
        /// </summary>
        public string type { get; set; }

        public double value { get; set; }
    }

    public class UserBalance
    {
        public long balanceInCoins { get; set; }
    }

    public class Freespins
    {
        public int currentFreeSpinAmount { get; set; }

        public int totalFreeSpinAmount { get; set; }
    }

    public class SuperFreeSpinReward
    {
        public int freeSpinModeId { get; set; }

        public int albumPageId { get; set; }

        public int spins { get; set; }

        public int rounds { get; set; }

        public List<string> lockedIcons { get; set; }

        public long bet { get; set; }
    }

    public class AlbumPickRewardsSum
    {
        public double rewardsSum { get; set; }
    }
}
