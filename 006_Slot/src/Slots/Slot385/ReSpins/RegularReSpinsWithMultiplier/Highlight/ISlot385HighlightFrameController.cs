/*
 * Internal, disposable contract that creates and sets up highlight frames asynchronously and
 * removes them all synchronously.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.Highlight
{
    internal interface ISlot385HighlightFrameController : IDisposable
    {
        Task CreateAndSetupAsync(CancellationToken token);

        void RemoveAll();
    }
}
