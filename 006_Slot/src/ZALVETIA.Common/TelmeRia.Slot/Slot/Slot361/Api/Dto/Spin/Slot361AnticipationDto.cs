/*
 * Pairs a position string with an integer jackpot id for one anticipation entry.
 */
namespace TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin
{
    public class Slot361AnticipationDto
    {
        public string Position { get; set; }
        public int JackpotId { get; set; }
    }
}
