/*
 * Spin result giving a wedge id and a long timer value.
 */
namespace Slots.Common.API.Model.GoddessWheel
{
    public class WheelSpinResponse
    {
        public int WedgeId { get; set; }
        public long Timer { get; set; }
    }
}
