/*
 * Processes one Slot366 respin type asynchronously, with a flag for start or recovery, and exposes
 * a synchronous Cleanup.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Processor
{
    public interface ISlot366ReSpinProcessor
    {
        string ReSpinType { get; }

        Task ProcessAsync(
            bool isStartOrRecovery,
            CancellationToken token
        );

        void Cleanup();
    }
}
