/*
 * Names the rooms from 0 to 11. Each string matches its member name except the last one.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Rooms
{
    public enum RoomName
    {
        [Value("None")] None = 0,
        [Value("Lobby")] Lobby = 1,
        [Value("Golden")] Golden = 2,
        [Value("Xmas")] Xmas = 3,
        [Value("Xmas2")] Xmas2 = 4,
        [Value("Xmas3")] Xmas3 = 5,
        [Value("Xmas4")] Xmas4 = 6,
        [Value("AllMine")] AllMine = 7,
        [Value("HighLimitRoom")] HighLimitRoom = 8,
        [Value("AdventureQuest")] AdventureQuest = 9,
        [Value("LobbyV2")] LobbyV2 = 10,
        /// <summary>
        /// The member name is upper case but its string is "Downstairs", so the two differ in case.
        /// </summary>
        [Value("Downstairs")] DOWNSTAIRS = 11
    }
}
