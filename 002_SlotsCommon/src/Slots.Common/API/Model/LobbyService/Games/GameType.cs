/*
 * A game type grouping its sub-games, with an id, a name, a maintenance flag and an experience
 * multiplier.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.LobbyService.Games
{
    public class GameType
    {
        public long id { get; set; }
        public string name { get; set; }
        public bool maintenanceMode { get; set; }
        public double experienceMultiplier { get; set; }
        public List<GameSubType> subGames { get; set; }
    }
}
