/*
 * Worker step that disables the spin control by publishing the disable message through the footer
 * controller; a cancelled token throws before anything is sent.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot321.Footer.Workers
{
    internal class Slot321FooterDisablerWorker : IWorker
    {
        private readonly Slot321FooterController _footerController;

        public Slot321FooterDisablerWorker(Slot321FooterController footerController)
        {
            _footerController = footerController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            _footerController.DisableSpin();
            return Task.CompletedTask;
        }
    }
}
