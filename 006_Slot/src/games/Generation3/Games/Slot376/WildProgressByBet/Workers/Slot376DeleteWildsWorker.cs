/*
 * Clears the drawn win lines and the footer win amount and switches the footer into its busy
 * spinning state. All of this happens synchronously and a completed task is returned; the token is
 * not checked.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Footer;

namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet.Workers
{
    public class Slot376DeleteWildsWorker : IWorker
    {
        private readonly IReelsLinesObject _linesRenderer;
        private readonly ISpinStopFooter _footer;

        public Slot376DeleteWildsWorker(IReelsLinesObject linesRenderer, ISpinStopFooter footer)
        {
            _linesRenderer = linesRenderer;
            _footer = footer;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusySpin();
            _linesRenderer.DrawableLines.Clear();
            _footer.ResetWin();
            return Task.CompletedTask;           
        }
    }
}
