/*
 * Named rooms; each Value string is the member's own name, running from None at 0 to Xmas2 at 4.
 */
using Slots.Common.Helpers;

namespace Slots.Common.Lobby.Model
{
    public enum RoomName
    {
        [Value("None")]
        None = 0,
        [Value("Lobby")]
        Lobby = 1,
        [Value("Golden")]
        Golden = 2,
        [Value("Xmas")]
        Xmas = 3,
        [Value("Xmas2")]
        Xmas2 = 4,
    }
}
