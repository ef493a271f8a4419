/*
 * Declares scat icon handling: synchronous recovery of icons, and asynchronous processing and
 * completion steps.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Processor;

public interface ISlot336ScatIconsProcessor
{
    void RecoverIcons();
    
    Task ProcessIconsAsync(CancellationToken token);
    Task CompleteIconsAsync(CancellationToken token);
}
