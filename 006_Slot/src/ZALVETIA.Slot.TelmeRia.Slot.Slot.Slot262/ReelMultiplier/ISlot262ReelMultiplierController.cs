/*
 * Manages multipliers per reel. It loads a given count of regular multiplier objects, updates
 * values, states or both for all reels or for one reel, and reads a reel's multiplier. It also
 * supplies the regular, free-spins, respins and reset animations.
 */
using System.Threading.Tasks;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot262.ReelMultiplier
{
    internal interface ISlot262ReelMultiplierController
    {
        Task LoadRegularMultipliersObjectsAsync(int count);
        void UpdateMultipliers();
        void UpdateMultipliersState();
        void UpdateAll();
        void UpdateMultiplierForReel(int reel);
        void UpdateMultiplierStateForReel(int reel);
        void UpdateAllForReel(int reel);
        /// <summary>
        /// isLastReSpin may be omitted, in which case it is false.
        /// </summary>
        int GetMultiplierForReel(int reel, bool isLastReSpin = false);
        AbstractIntervalAction GetRegularMultiplierAnimation();
        AbstractIntervalAction GetFreeSpinsMultiplierAnimation(bool isLastFreeSpin);
        AbstractIntervalAction GetReSpinsMultiplierAnimation(int reel);
        AbstractIntervalAction GetMultiplierResetAnimation();
    }
}
