/*
 * Request payload naming a tournament run by its string id.
 */
namespace Slots.Common.API.Model.Tournaments
{
    public class TournamentsRewardsRequest
    {
        public string runId;
    }
}
