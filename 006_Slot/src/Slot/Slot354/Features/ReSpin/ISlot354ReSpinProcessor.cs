/*
 * Runs Slot354 respin processing; the token comes before the recovery flag.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin
{
    public interface ISlot354ReSpinProcessor
    {
        Task ProcessAsync(
            CancellationToken token,
            bool isRecovery
        );
    }
}
