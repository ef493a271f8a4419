/*
 * Wrapper carrying frame info in spin, free-spin, re-spin and mini-game payloads.
 */
#nullable disable
namespace TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins
{
    public class Slot369FrameDto
    {
        public Slot369FramesInfoDto framesInfo;
    }
}
#nullable restore
