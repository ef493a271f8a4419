/*
 * Processes re-spin wins asynchronously. multiplierFromBonusReel follows the token and defaults to
 * 1 when it is omitted.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.WinProcessors
{
    public interface ISlot385ReSpinsWinProcessor
    {
        Task ProcessAsync(CancellationToken token, int multiplierFromBonusReel = 1);
    }
}
