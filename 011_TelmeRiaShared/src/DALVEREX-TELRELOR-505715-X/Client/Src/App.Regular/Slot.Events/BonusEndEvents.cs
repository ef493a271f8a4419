/*
 * Bonus-end messages. CommonJackpotWin derives from the empty BonusJackpotWin, and FreeSpinWin
 * carries the number of free spins won.
 */
namespace TelmeRia.Slot.Events
{
    namespace BonusEndEvents
    {
        public class BonusJackpotWin
        {
            
        }

        public class CommonJackpotWin:BonusJackpotWin
        {

        }
        
        public class FreeSpinWin
        {
            public int FreeSpinCount { get; }

            public FreeSpinWin(int freeSpinCount)
            {
                FreeSpinCount = freeSpinCount;
            }
        }
    }
}
