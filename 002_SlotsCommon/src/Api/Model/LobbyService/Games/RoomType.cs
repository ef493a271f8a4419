/*
 * Numbers the kinds of game room, with Lobby at 0 and therefore the default value.
 */
using Monosyne.Ext;
using Newtonsoft.Json;

namespace Slots.Common.API.Model.LobbyService.Games
{
    public enum RoomType
    {
        Lobby = 0,

        GoldenRoom = 1,

        RoomWithProgress = 2,

        HighLimit = 3,

        AdventureQuest = 4,
    }
}
