/*
 * Holds two integer values, MystMiddle and OtherMyst, that are sent with spin replies.
 */
namespace TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin
{
    public class Slot361MysteryFakeReelsReplacementDto
    {
        public int MystMiddle { get; set; }
        public int OtherMyst { get; set; }
    }
}
