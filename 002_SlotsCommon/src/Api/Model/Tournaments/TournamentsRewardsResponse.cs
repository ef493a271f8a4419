/*
 * Reward lists for the place range given by PlaceFrom and PlaceTo.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Tournaments
{
    public class TournamentsRewardsResponse
    {
        public IList<TournamentRewards> UserRewardsByRange { get; set; }
        public int PlaceFrom { get; set; }
        public int PlaceTo { get; set; }
    }
}
