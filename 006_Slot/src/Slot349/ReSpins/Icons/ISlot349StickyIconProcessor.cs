/*
 * Declares asynchronous sticky icon processing for slot 349 re-spins, plus removal of the icons.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Icons;

public interface ISlot349StickyIconProcessor
{
    Task ProcessStickyIconsAsync(CancellationToken token);
    void RemoveIcons();
}
