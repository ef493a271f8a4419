/*
 * Declares the frenzy processor, with asynchronous processing and cleanup steps that can both be
 * cancelled.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Processor;

public interface IFrenzyProcessor
{
    Task ProcessAsync(CancellationToken token);
    Task CleanupAsync(CancellationToken token);
}
