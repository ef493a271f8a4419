/*
 * Bet value and mode, shared by spin and free-spin responses.
 */
namespace TelmeRia.Slot.Slot.Slot379.Api.Dto.FreeSpins
{
    public class Slot379FreeSpinBetDto
    {
        public long Value { get; set; }
        
        public string Mode { get; set; }
    }
}
