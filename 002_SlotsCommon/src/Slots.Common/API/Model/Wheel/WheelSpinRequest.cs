/*
 * Identifies the wheel to spin, along with the user and session.
 */
namespace Slots.Common.API.Model.Wheel
{
    public class WheelSpinRequest
    {
        public long wheelId;
        public string userId;
        public string sessionId;
    }
}
