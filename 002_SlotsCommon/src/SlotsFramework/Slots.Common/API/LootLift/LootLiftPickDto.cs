/*
 * Response to a pick: the floor and state afterwards, the picked bundle id (nullable), the bundles
 * not picked, the bundles banked so far, and the nullable save-me and extra-pick costs.
 */
using System.Collections.Generic;

namespace Slots.Common.API.LootLift
{
    public class LootLiftPickDto
    {
        public LootLiftPickData Data { get; set; }
    }

    public class LootLiftPickData
    {
        public LootLiftFloorDto CurrentFloor { get; set; }
        public LootLiftActivityState State { get; set; }
        public long? PickedBundleId { get; set; }
        public List<long> UnpickedBundleIds { get; set; }
        public List<long> LootBankBundleIds { get; set; }
        public int? SaveMeCost { get; set; }
        public int? ExtraPickCost { get; set; }
    }
}
