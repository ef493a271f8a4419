/*
 * Wheel status: an availability flag plus a long timer value.
 */
namespace Slots.Common.API.Model.GoddessWheel
{
    public class WheelStatusResponse
    {
        public bool Available { get; set; }
        public long Timer { get; set; }
    }
}
