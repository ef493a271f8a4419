/*
 * Wraps a list of per-bet dance board game items.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine
{
    public class DanceBoardGame
    {
        public IList<BetDanceBoardGameItem> BetDanceBoardGameMessages { get; set; }
    }
}
