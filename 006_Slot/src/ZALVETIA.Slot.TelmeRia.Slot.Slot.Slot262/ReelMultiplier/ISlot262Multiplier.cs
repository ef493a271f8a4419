/*
 * A single multiplier: set its value, update its state against the highest allowed reel, and get
 * the free-spins (per line), respins and reset animations.
 */
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot262.ReelMultiplier
{
    internal interface ISlot262Multiplier
    {
        void SetMultiplier(int multiplier);
        void UpdateState(int maxAllowedReel);
        AbstractIntervalAction GetFreeSpinsMultiplierAnimation(int line);
        AbstractIntervalAction GetReSpinsMultiplierAnimation();
        AbstractIntervalAction GetMultiplierResetAnimation();
    }
}
