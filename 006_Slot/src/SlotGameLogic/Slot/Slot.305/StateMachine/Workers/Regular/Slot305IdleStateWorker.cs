/*
 * Worker that puts the spin/stop footer into its idle-spin state and returns an already completed
 * task, ignoring the token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot305.StateMachine.Workers.Regular
{
    internal class Slot305IdleStateWorker : IWorker
    {
        private readonly ISpinStopFooter _footer;
        
        public Slot305IdleStateWorker(ISpinStopFooter footer)
        {
            _footer = footer;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        { 
            _footer.ToIdleSpin();
            return Task.CompletedTask;
        }
    }
}
