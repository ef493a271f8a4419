/*
 * Declares a controller, identified by a type string, for free-spin scat icons on the panel. It
 * can restore an icon from its data, process an icon asynchronously, complete all icons, and
 * reset.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Data;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Panel.Controller;

public interface ISlot336ScatIconController
{
    string Type { get; }

    void RecoverIcon(Slot336ScatIconDto dto);
    
    Task ProcessIconAsync(Slot336ScatIconDto dto, CancellationToken token);

    Task CompleteAllIconsAsync(CancellationToken token);
    
    /// <summary>
    /// This returns interval actions instead of a Task, so the caller has to run them.
    /// </summary>
    public List<AbstractIntervalAction> CompleteAllIconsForcedAsync();
    
    void Reset();
    
    List<AbstractIntervalAction> ResetItemsAsync(CancellationToken token);
}
