/*
 * Awaitable wheel steps: show the wheel with a list of coin prizes, and rotate it to a sector id
 * with a jackpot-won flag.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot263.Scatter
{
    internal interface IWheelOfFortuneController
    {
        Task ShowAsync(IList<double> coinPrizes);
        Task RotateAsync(int sectorId, bool isJackpotWon);
    }
}
