/*
 * Turns off the footer's scatter mode through the shared spin-stop footer each time it runs, then
 * returns an already completed task, so the worker chain continues at once.
 */
using System.Threading.Tasks;
using TelmeRia.Slot.Footer;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot276.Footer
{
    public class Slot276DisableFsIndicatorWorker : IWorker
    {
        private readonly ISpinStopFooter _spinStopFooter;

        public Slot276DisableFsIndicatorWorker(ISpinStopFooter spinStopFooter)
        {
            _spinStopFooter = spinStopFooter;
        }
        
        public Task DoWorkAsync(System.Threading.CancellationToken token)
        {
            _spinStopFooter.SetScatterMode(false);
            return Task.CompletedTask;
        }
    }
}
