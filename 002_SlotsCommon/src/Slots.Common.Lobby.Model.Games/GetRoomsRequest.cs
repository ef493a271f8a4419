using Slots.Common.Network.ApiRequests;

namespace Slots.Common.Lobby.Model.Games
{
    /// <summary>
    /// Asks for the lobby's rooms (RequestFactory.GetRooms).
    /// </summary>
    public class GetRoomsRequest : ApiRequest
    {
    }
}
