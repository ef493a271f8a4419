using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Lobby.Model.Games
{
    /// <summary>
    /// Opens a lobby room (RequestFactory.OpenRoom).
    /// </summary>
    public class OpenRoomRequest : ApiRequest
    {
        public int roomId { get; set; }
    }
}
