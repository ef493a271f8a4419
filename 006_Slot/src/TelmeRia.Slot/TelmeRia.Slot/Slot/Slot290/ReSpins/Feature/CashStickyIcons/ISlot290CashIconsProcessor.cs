/*
 * Processes cash icon data either asynchronously with a cancellation token or synchronously in one
 * call.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.CashStickyIcons
{
    public interface ISlot290CashIconsProcessor
    {           
        Task ProcessIconsAsync(Slot290CashIconData data, CancellationToken token);
        void ProcessIcons(Slot290CashIconData data);
    }
}
