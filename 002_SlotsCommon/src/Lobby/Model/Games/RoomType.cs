/*
 * Room kinds Lobby, GoldenRoom and RoomWithProgress, valued 0 to 2.
 */
namespace Slots.Common.Lobby.Model.Games
{
    public enum RoomType
    {
        Lobby = 0,
        GoldenRoom = 1,
        RoomWithProgress = 2,
    }
}
