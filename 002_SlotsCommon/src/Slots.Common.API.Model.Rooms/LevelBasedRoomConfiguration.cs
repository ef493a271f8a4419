namespace Slots.Common.API.Model.Rooms
{
    /// <summary>
    /// A room's configuration for a range of player levels (RoomServiceApi: rooms/{id}/configs).
    /// </summary>
    public class LevelBasedRoomConfiguration
    {
    }
}
