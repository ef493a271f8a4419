/*
 * Swaps the base free-spin line action for a zero-length empty action, so this component plays no
 * line animation during free spins.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using Monosyne.Actions.Interval;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot409.Action.Spin
{
    internal class Slot409MultiEngineScaleFreeSpinAnimationComponent : MultiEngineScaleFreeSpinAnimationComponent
    {
        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse r, ISpinConfig spinConfig)
        {
            return new EmptyIntervalAction(0);
        }
    }
}
