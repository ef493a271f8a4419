using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot309.Progress;

namespace TelmeRia.Slot.Slot.Slot309
{
    /// <summary>
    /// The "DeleteWilds" state of slot 309 (before the spin after a completed by-bet progress): the tall sticky wilds of
    /// the progress and the empty icons under them leave the reels, and the win lines are cleared.
    /// </summary>
    public class Slot309DeleteWildsWorker : IWorker
    {
        private readonly Slot309TallStickyIconsController _tallStickyIconsController;
        private readonly ReelEngineOverlappingIconsController _overlappingIconsController;
        private readonly IReelsLinesObject _linesRenderer;

        public Slot309DeleteWildsWorker(Slot309TallStickyIconsController tallStickyIconsController,
            ReelEngineOverlappingIconsController overlappingIconsController, IReelsLinesObject linesRenderer)
        {
            _tallStickyIconsController = tallStickyIconsController;
            _overlappingIconsController = overlappingIconsController;
            _linesRenderer = linesRenderer;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _linesRenderer.DrawableLines.Clear();
            _tallStickyIconsController.DisposeObjects();
            _overlappingIconsController.Clear();
            return Task.CompletedTask;
        }
    }
}
