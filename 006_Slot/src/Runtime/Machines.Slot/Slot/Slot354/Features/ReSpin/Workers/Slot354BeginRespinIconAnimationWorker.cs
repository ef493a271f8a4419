/*
 * Starts the re-spin win icon animation: it puts the footer into busy-stop and returns the icon
 * controller's animation task, so the worker completes when that animation does.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot354.Features.ReSpin.RespinWin;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Workers
{
    public class Slot354BeginRespinIconAnimationWorker : IWorker
    {
        private readonly Slot354RespinWinIconsController _respinWinIconsController;
        private readonly ISpinStopFooter _footer;

        public Slot354BeginRespinIconAnimationWorker(
            Slot354RespinWinIconsController respinWinIconsController, 
            ISpinStopFooter footer)
        {
            _respinWinIconsController = respinWinIconsController;
            _footer = footer;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            // The footer is switched before the icon animation begins.
            _footer.ToBusyStop();
           return _respinWinIconsController.AnimateIconsAsync(token);
        }
    }
}
