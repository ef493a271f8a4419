/*
 * Wraps the max-bet flag carried in a Slot383 spin response.
 */
namespace TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin.Wheel
{
    public class Slot383MaxBet
    {
        public bool MaxBet { get; set; }
    }
}
