/*
 * Declares how frenzy play mode reacts when a frenzy is created, restored, started or completed;
 * each reaction is asynchronous and cancellable.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode;

public interface IFrenzyPlayModeController
{
    Task FrenzyCreatedAsync(CancellationToken token);
    Task FrenzyRestoredAsync(CancellationToken token);
    Task FrenzyStartedAsync(CancellationToken token);
    Task FrenzyCompletedAsync(CancellationToken token);
}
