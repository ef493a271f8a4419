/*
 * One board's score, rank, name and badge, with a long LastUpdatedTs value.
 */
#pragma warning disable 1591

namespace Slots.Common.API.Model.Legions
{
    public class LegionsBoardResponse
    {
        public long Score { get; set; }
        public int Rank { get; set; }
        public string Name { get; set; }
        public string Badge { get; set; }
        public long LastUpdatedTs { get; set; }
    }
}
#pragma warning restore 1591
