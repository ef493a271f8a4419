/*
 * Doubled-respin flag plus accumulated coin and multiplier totals, laid out like
 * Slot349ScatCollection.
 */
namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.ReSpin
{
    public class Slot349DoubledRespin
    {
        public bool DoubledRespin { get; set; }
        public long AccumulatedCoinValue { get; set; }
        public int AccumulatedMultiplierValue { get; set; }
    }
}
