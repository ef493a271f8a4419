namespace ZALVETIA.Common.Model.Rooms
{
    /// <summary>
    /// The lobby server's word on the big icons of the lobby's rooms, handed to the rooms manager when it starts
    /// (IRoomsManager.Init); the rooms read nothing of it yet.
    /// </summary>
    public class LobbyBigIconsEnableDto
    {
    }
}
