/*
 * Request payload carrying a single run id string.
 */
namespace Slots.Common.API.Model.Tournaments
{
    public class TournamentsRunActiveContestRequest
    {
        public string runId;
    }
}
