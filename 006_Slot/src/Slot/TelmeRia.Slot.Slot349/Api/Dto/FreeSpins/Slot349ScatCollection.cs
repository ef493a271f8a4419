/*
 * Accumulated coin total (long) and multiplier total (int), nested in Slot349ScatsAccumulations.
 */
namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.FreeSpins
{
    public class Slot349ScatCollection
    {
        public long AccumulatedCoinValue { get; set; }
        public int AccumulatedMultiplierValue { get; set; }
    }
}
