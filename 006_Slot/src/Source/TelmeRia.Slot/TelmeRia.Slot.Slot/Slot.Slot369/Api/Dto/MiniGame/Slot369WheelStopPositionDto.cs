/*
 * Numeric identifier of the position where the mini-game wheel stopped.
 */
#nullable disable

namespace TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame
{
    public class Slot369WheelStopPositionDto
    {
        public int positionId;
    }
}
#nullable restore
