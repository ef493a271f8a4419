/*
 * Worker step that clears the win-frame step's results: it shows the icons again and empties the
 * static win-frame holder, all synchronously.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Frames.Ui;
using TelmeRia.Slot.Slot.Slot369.FreeSpins.Icons;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot369.FreeSpins.Workers
{
    public class Slot369FrameWinResetWorker : IWorker
    {
        private readonly Slot369WinFrameHolder _winFrameHolder;
        private readonly Slot369HideIconsController _hideIconsController;

        public Slot369FrameWinResetWorker(Slot369WinFrameHolder winFrameHolder, Slot369HideIconsController hideIconsController)
        {
            _winFrameHolder = winFrameHolder;
            _hideIconsController = hideIconsController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The icons are reset and shown before the holder is cleaned.
            _hideIconsController.ResetAndShowHiden();
            _winFrameHolder.Clean();
            // All the work happens synchronously, so an already completed task is returned.
            return Task.CompletedTask;
        }
    }
}
