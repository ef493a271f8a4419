/*
 * One frame change record: a position, a source position, and integer from and to values.
 */
#nullable disable
namespace TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins
{
    public class Slot369FrameChangeDto
    {
        public string position;
        public string fromPosition;
        public int from;
        public int to;
    }
}
#nullable restore
