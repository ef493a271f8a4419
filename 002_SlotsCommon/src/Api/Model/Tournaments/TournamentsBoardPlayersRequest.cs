/*
 * Board page request with run id, offset and limit, all as strings.
 */
namespace Slots.Common.API.Model.Tournaments
{
    public class TournamentsBoardPlayersRequest
    {
        public string runId;
        public string offset;
        public string limit;
    }
}
