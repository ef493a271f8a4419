/*
 * Request payload with a single string field named runIds.
 */
namespace Slots.Common.API.Model.Tournaments
{
    public class TournamentsScoreConfiguartionRequest
    {
        public string runIds;
    }
}
