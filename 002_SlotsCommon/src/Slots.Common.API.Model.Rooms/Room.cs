namespace Slots.Common.API.Model.Rooms
{
    /// <summary>
    /// A lobby room (RoomServiceApi: rooms).
    /// </summary>
    public class Room
    {
    }
}
