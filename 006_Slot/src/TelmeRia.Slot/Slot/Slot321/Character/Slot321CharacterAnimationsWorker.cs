/*
 * Adapts the character controller to the worker interface: each DoWorkAsync call starts the
 * controller's animation and returns that task, passing the caller's cancellation token through
 * unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot321.Character;

public class Slot321CharacterAnimationsWorker : IWorker
{
    private readonly Slot321CharacterController _characterController;

    public Slot321CharacterAnimationsWorker(Slot321CharacterController characterController) {
        _characterController = characterController;
    }

    public Task DoWorkAsync(CancellationToken token) {
        return _characterController.PerformAnimationAsync(token);
    }
}
