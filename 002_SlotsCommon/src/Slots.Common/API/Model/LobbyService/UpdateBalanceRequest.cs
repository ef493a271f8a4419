/*
 * Request pairing a long balance delta with a user id string.
 */
namespace Slots.Common.API.Model.LobbyService
{
    public class UpdateBalanceRequest
    {
        public long delta;
        public string userId;
    }
}
