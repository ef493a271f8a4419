/*
 * Same run id, offset and limit string fields as the board request.
 */
namespace Slots.Common.API.Model.Tournaments
{
    public class TournamentsPlayersWithRewardsRequest
    {
        public string runId;
        public string offset;
        public string limit;
    }
}
