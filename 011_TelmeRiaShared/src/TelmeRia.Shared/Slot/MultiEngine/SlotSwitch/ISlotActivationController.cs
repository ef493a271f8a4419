/*
 * Activates or deactivates one mode, either synchronously or as a cancellable task, and exposes
 * the mode number and whether it is active.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.MultiEngine.SlotSwitch;

public interface ISlotActivationController
{
    int Mode { get; }
    bool IsActive { get; }

    void Activate();

    void Deactivate();

    Task ActivateAsync(CancellationToken token);

    Task DeactivateAsync(CancellationToken token);
}
