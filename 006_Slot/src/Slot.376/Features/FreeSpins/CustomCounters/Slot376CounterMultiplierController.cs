namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.CustomCounters
{
    /// <summary>
    /// The free spins counter multiplier of the blue free spins: each counter multiplier icon revealed in a spin
    /// multiplies the free spins left, on top of the icons revealed before it in the same spin.
    /// </summary>
    public class Slot376CounterMultiplierController
    {
        private int _counterMultiplier = 1;

        public int GetFreeSpinCounterMultiplier(int freeSpinCount, int counterMultiplier)
        {
            _counterMultiplier *= counterMultiplier;

            return freeSpinCount * _counterMultiplier;
        }

        public void ResetCounterMultiplier()
        {
            _counterMultiplier = 1;
        }
    }
}
