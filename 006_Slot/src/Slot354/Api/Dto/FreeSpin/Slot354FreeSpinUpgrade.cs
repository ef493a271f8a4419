/*
 * Holds one flag, sent as FreeSpinsUpgrade in the free spin response.
 */
namespace TelmeRia.Slot.Slot.Slot354.Api.Dto.FreeSpins
{
    public class Slot354FreeSpinUpgrade
    {
        public bool Scatter;
    }
}
