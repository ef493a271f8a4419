/*
 * Declares a re-spin processor identified by type, run asynchronously with a recovery flag, that
 * can also remove its icons.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.Processors;

public interface ISlot336ReSpinProcessor
{
    string ReSpinType { get; }
    Task ProcessAsync(CancellationToken token, bool isRecovery);
    void RemoveIcons();
}
