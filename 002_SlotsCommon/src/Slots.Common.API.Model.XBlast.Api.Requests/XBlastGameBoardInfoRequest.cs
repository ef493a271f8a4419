/*
 * Authenticated request naming a blast game by id; XBlastApi also reuses it for progress.
 */
namespace Slots.Common.API.Model.XBlast.Api.Requests
{
    public class XBlastGameBoardInfoRequest : AuthenticatedRequest
    {
        public long blastGameId;
    }
}
