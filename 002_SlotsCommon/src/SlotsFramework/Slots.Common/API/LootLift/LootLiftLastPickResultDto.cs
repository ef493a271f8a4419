/*
 * Result of the latest pick in a running game: the picked bundle id (nullable), its position, and
 * the bundles left unpicked.
 */
using System.Collections.Generic;

namespace Slots.Common.API.LootLift
{
    public class LootLiftLastPickResultDto
    {
        public int? PickedBundleId { get; set; }
        public int Position { get; set; }
        public List<long> UnpickedBundleIds { get; set; }
    }
}
