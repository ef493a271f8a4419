/*
 * An internal contract that pairs a re-spins type string with an async, cancellable processing
 * step.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes
{
    internal interface ICommonReSpinsProcessor
    {
        string ReSpinsType { get; }
        Task ProcessAsync(CancellationToken token);
    }
}
