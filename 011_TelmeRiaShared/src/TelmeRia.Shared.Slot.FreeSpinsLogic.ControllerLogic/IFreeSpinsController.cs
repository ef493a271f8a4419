/*
 * An internal contract for the free-spins phases: begin, retrigger, end and recovery, each async
 * and cancellable.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.FreeSpinsLogic.ControllerLogic
{
    /// <summary>
    /// Marked obsolete without the error flag, so code that uses it still compiles but with a
    /// warning.
    /// </summary>
    [System.Obsolete("Dont use this interface or any of those impls. Make your logic based on workers")]
    internal interface IFreeSpinsController
    {
        Task BeginFreeSpinsAsync(CancellationToken token);
        Task RetriggerFreeSpinsAsync(CancellationToken token);
        Task EndFreeSpinsAsync(CancellationToken token);
        Task RecoveryFreeSpinsAsync(CancellationToken token);
    }
}
