/*
 * Identifies the winner wheel to collect, along with the user and session.
 */
namespace Slots.Common.API.Model.Wheel
{
    public class WheelCollectRequest
    {
        public long winnerWheelId;
        public string userId;
        public string sessionId;
    }
}
