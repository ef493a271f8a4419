/*
 * Event payload listing available games, each identified by a string game id, a machine id and a
 * group id.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.SuperWin.DTO
{
    public class SuperWinGameAvailableEventModel
    {
        public List<SuperWinGameInfo> Games { get; set; }
    }

    public class SuperWinGameInfo
    {
        public string GameId { get; set; }
        public int MachineId { get; set; }
        public int GroupId { get; set; }
    }
}
