/*
 * Single cancellable entry point that executes the Slot356 double respins controller flow.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Processors.Controllers
{
    public interface ISlot356DoubleRsControllerFacade
    {
        Task ExecuteAsync(CancellationToken token);
    }
}
