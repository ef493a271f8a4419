/*
 * Runs the scatter animation as one worker step while the footer's spin control is locked, so the
 * player cannot start a spin during it. Cancelling the token while the animation runs still leads
 * to the spin control being unlocked.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot321.Footer;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot321.Scatters
{
    internal class Slot321ScatterWorker : IWorker
    {
        private readonly Slot321FooterController _footerController;
        private readonly Slot321ScatterController _scatterController;

        public Slot321ScatterWorker(Slot321FooterController footerController,
            Slot321ScatterController scatterController)
        {
            _footerController = footerController;
            _scatterController = scatterController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // A token cancelled before this step returns here, before spin is disabled, so the
            // footer is left untouched.
            token.ThrowIfCancellationRequested();

            _footerController.DisableSpin();
            
            try
            {
                await _scatterController.PlayScatterAnimation(token);
            }
            catch (OperationCanceledException)
            {
            }
            
            _footerController.EnableSpin();
        }
    }
}
