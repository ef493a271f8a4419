/*
 * Page of tournament players for one run with a total player count; each player has a string user
 * id, score, rank, rewards and display info.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Tournaments
{
    public class TournamentsPlayersWithRewardsResponse
    {
        public string RunId { get; set; }
        public int TotalPlayersCount { get; set; }
        public List<TournamentsPlayer> Players { get; set; }
    }

    public class TournamentsPlayer
    {
        public string UserId { get; set; }
        public long Score { get; set; }
        public int Rank { get; set; }
        public TournamentRewards Rewards { get; set; }
        public TournamentUserInfo UserInfo { get; set; }
    }

    /// <summary>
    /// Rewards as a list of BenefitInfo SKUs plus an untyped AdditionalData object the caller must
    /// interpret.
    /// </summary>
    public class TournamentRewards
    {
        public IList<Reward.BenefitInfo> SkuList { get; set; }
        public object AdditionalData { get; set; }
    }

    /// <summary>
    /// Display info: user name, credential value and type, and custom and default avatar strings.
    /// </summary>
    public class TournamentUserInfo
    {
        public string UserName { get; set; }
        public string CredentialValue { get; set; }
        public string CredentialType { get; set; }
        public string AvatarImageCustom { get; set; }
        public string DefaultAvatarImage { get; set; }
    }
}
