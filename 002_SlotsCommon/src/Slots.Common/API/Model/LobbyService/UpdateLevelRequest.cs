/*
 * Request pairing an int level delta with a user id string.
 */
namespace Slots.Common.API.Model.LobbyService
{
    public class UpdateLevelRequest
    {
        public int delta;
        public string userId;
    }
}
