/*
 * Lists destroyed target ids and an eliminate percentage as an int.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Reward
{
    public class ColumbusRewardResult
    {
        public IEnumerable<int> DestroyedTargetIds { get; set; }

        public int EliminatePercent { get; set; }
    }
}
