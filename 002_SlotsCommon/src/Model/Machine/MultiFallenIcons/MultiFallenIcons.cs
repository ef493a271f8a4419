/*
 * Carries reels as nested integer lists, a list of removed icon ids, and a list of position
 * replacements.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.MultiFallenIcons
{
    public class MultiFallenIcons
    {
        public List<List<int>> ViewReels { get; set; }
        public IList<int> RemovedIconIds { get; set; }
        public IList<PositionReplacement> MovedPositions { get; set; }
    }
}
