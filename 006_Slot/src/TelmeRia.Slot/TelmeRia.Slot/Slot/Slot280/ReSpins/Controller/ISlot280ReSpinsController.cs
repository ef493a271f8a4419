/*
 * Splits a re-spins controller into six asynchronous stages: begin, recovery, pre-process,
 * process, retrigger and end. Each stage takes a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot280.ReSpins.Controller
{
    /// <summary>
    /// Too complicated, do not reuse this. Use single worker approach
    /// </summary>
    [System.Obsolete("Too complicated, do not reuse this. Use single worker approach")]
    internal interface ISlot280ReSpinsController
    {
        Task BeginAsync(CancellationToken token);
        Task RecoveryAsync(CancellationToken token);
        Task PreProcessAsync(CancellationToken token);
        Task ProcessAsync(CancellationToken token);
        Task RetriggerAsync(CancellationToken token);
        Task EndAsync(CancellationToken token);
    }

    /// <summary>
    /// Adds IsModeSupported, through which each implementation states whether it handles a given
    /// Slot280GameMode.
    /// </summary>
    internal interface ISlot280ReSpinsSlotController : ISlot280ReSpinsController
    {
        bool IsModeSupported(SlotSwitcher.SlotModes.Slot280GameMode mode);
    }
}
