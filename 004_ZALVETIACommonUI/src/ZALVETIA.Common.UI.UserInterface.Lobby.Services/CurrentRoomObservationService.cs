using Slots.Common.API.Model.Rooms;

namespace ZALVETIA.Common.UI.UserInterface.Lobby.Services
{
    /// <summary>
    /// Keeps the lobby room the player is in, for the lobby items that look differently in each room.
    /// </summary>
    public class CurrentRoomObservationService
    {
        public RoomName CurrentRoom { get; set; }
    }
}
