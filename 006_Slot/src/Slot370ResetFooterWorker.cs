/*
 * Clears the footer win text by setting its text renderer to an empty string. Nothing else in the
 * footer changes, and the work completes synchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot370.Workers
{
    public class Slot370ResetFooterWorker: IWorker
    {
        private readonly ISpinStopFooter _footer;
        public Slot370ResetFooterWorker(ISpinStopFooter footer)
        {
            _footer = footer;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            _footer.SlotFooter.WinText.TextRenderer.Text = "";
            return Task.CompletedTask;
        }
    }
}
