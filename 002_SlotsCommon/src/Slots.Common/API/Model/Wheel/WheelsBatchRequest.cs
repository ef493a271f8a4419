/*
 * Request passing the wheel ids as one string.
 */
namespace Slots.Common.API.Model.Wheel
{
    public class WheelsBatchRequest
    {
        public string wheelIds;
    }
}
