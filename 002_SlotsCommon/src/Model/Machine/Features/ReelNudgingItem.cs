/*
 * For one reel id, lists its nudging icons and gives integer start and end positions.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.Features
{
    public class ReelNudgingItem
    {
        public int ReelId { get; set; }
        public IList<int> NudgingIcons { get; set; }
        public int StartPosition { get; set; }
        public int EndPosition { get; set; }
    }
}
