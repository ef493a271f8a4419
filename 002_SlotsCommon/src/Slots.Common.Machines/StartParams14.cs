using System.Collections.Generic;
using Slots.Common.API.Model.Machine;

namespace Slots.Common.Machines
{
    /// <summary>
    /// The start of machine 14's bonus game: the common start, the bonus rooms on offer, the room taken before (when
    /// the bonus is restored) and the player's level.
    /// </summary>
    public class StartParams14 : MinigameStartParams
    {
        public List<BonusGameInfo> BonusLobbyInfo;
        public int RestoreSubGameId;
        public int UserLevel;
    }
}
