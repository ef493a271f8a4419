using Slots.Common.StagesBase;
using TelmeRia.Slot.Slot.Slot261.Controllers;

namespace TelmeRia.Slot.Slot.Slot268
{
    /// <summary>The "Scatter" state plays 268's scatter game, as 261's.</summary>
    public class Slot268ScatterStateController : Slot261ScatterStateController
    {
        public Slot268ScatterStateController(Slot268ScatterGameController controller, IStageHolder stageHolder)
            : base(controller, stageHolder)
        {
        }
    }
}
