using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Slot.Slot376.Workers;
using Monosyne;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot278.ReSpinsLogic
{
    /// <summary>The scatter win lines of the spin that starts respins, then the lines cleared: as 376's (and 340's) worker does.</summary>
    public class Slot278ScatterWinLinesWorker : Slot376ScatterWinLinesWorker
    {
        public Slot278ScatterWinLinesWorker(IFramePulse framePulse, WinLineActionFactory winLineFactory, IReelsLinesObject lineRenderer,
            IStageHolder stageHolder)
            : base(framePulse, winLineFactory, lineRenderer, stageHolder)
        {
        }
    }
}
