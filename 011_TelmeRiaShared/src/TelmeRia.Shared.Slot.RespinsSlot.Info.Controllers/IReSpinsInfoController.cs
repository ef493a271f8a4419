/*
 * Shows the re-spins info popup as a cancellable task.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.RespinsSlot.Info.Controllers
{
    public interface IReSpinsInfoController
    {
        Task ShowPopupAsync(CancellationToken token);
    }
}
