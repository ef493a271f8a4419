/*
 * One wheel segment, with its coin value, weight, multiplier, id and special-segment flag.
 */
namespace Slots.Common.API.Model.Bonus
{
    public class MegaBonusSegment
    {
        public long Value { get; set; }
        public int Weight { get; set; }
        public double Multiplier { get; set; }
        public int SegmentId { get; set; }
        public bool SpecialSegment { get; set; }
    }
}
