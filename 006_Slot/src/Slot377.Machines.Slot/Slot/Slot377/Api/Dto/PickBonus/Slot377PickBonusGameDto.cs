/*
 * Pick bonus state: picks remaining, the latest pick, all picks made, and per-position
 * multipliers. Picks and multipliers both identify positions by string.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus
{
    public class Slot377PickBonusGameDto
    {
        public int PicksLeft { get; set; }
        public Pick CurrentPick { get; set; }
        public List<Pick> Picks { get; set; }
        public List<Multipliers> Multipliers { get; set; }
    }

    public class Pick
    {
        public int JackpotId { get; set; }
        public string Position { get; set; }
    }

    public class Multipliers
    {
        public string Position { get; set; }
        public int Multiplier { get; set; }
    }
}
