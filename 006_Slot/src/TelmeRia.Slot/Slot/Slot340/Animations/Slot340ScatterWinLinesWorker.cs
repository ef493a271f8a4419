using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Slot.Slot376.Workers;
using Monosyne;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot340.Animations
{
    /// <summary>
    /// The scatter win lines of a spin that starts free spins (or ends them), then the lines cleared: as 376's worker does.
    /// </summary>
    public class Slot340ScatterWinLinesWorker : Slot376ScatterWinLinesWorker
    {
        public Slot340ScatterWinLinesWorker(IFramePulse framePulse, WinLineActionFactory winLineFactory, IReelsLinesObject lineRenderer,
            IStageHolder stageHolder)
            : base(framePulse, winLineFactory, lineRenderer, stageHolder)
        {
        }
    }
}
