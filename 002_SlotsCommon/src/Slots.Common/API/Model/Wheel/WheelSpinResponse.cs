/*
 * Spin result holding only an id.
 */
namespace Slots.Common.API.Model.Wheel
{
    public class WheelSpinResponse
    {
        public int Id { get; set; }
    }
}
