/*
 * Declares showing the start frenzy popup asynchronously, with cancellation.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Popups;

public interface IStartFrenzyPopupController
{
    Task ShowPopupAsync(CancellationToken token);
}
