/*
 * Request body that names the blast game by a long id.
 */
namespace Slots.Common.API.Model.BlastBoard
{
    public class BlastBoardInfoRequest
    {
        public long blastGameId;
    }
}
