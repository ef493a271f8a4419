using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.MultiEngine.Actions.NWays
{
    /// <summary>
    /// The scatter of a multi engine slot that pays in ways: all its engines stop, and the scatter's lines are shown
    /// on the main engine with the response's lines (the ways are counted over the whole view reels).
    /// </summary>
    public class MultiEngineNWaysScatterAnimationComponent : MultiEngineScatterAnimationComponent
    {
        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            return new ScatterLineAction(MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines,
                MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, GetRegularSpinConfig(), "repeated",
                GetRegularSoundModel().GetWinSound(), GetRegularSoundModel().GetStartSpinSound(),
                MachineEnvironment.SlotParams.ScatterIcons.Select(icon => icon.IconIndex));
        }
    }
}
