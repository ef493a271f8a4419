/*
 * Builds this slot's regular-spin win-line animation as a Slot3RegularSpinLineAction. Its inputs
 * are the spin response's view reels and win lines, the machine environment's reel engine and line
 * objects, the regular spin config, the "repeated" animation name, the wild, bonus and scatter
 * icon lists, and the win sound.
 */
using TelmeRia.Core.Sounds;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions.Lines.Animations;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot3
{
    internal class Slot3RegularSpinAnimationComponent : RegularSpinAnimationComponent
    {
        protected override AbstractIntervalAction CreateLineAnimation(
            SpinResponse response,
            IReelSoundModel soundModelFactory)
        {
            return new Slot3RegularSpinLineAction(
                MachineEnvironment.ReelEngine,
                response.ViewReels,
                response.WinLines,
                MachineEnvironment.LineModel,
                MachineEnvironment.LineRenderObject,
                GetRegularSpinConfig(),
                "repeated",
                _wildsIconsIndexes,
                _bonusIconsIndexes,
                _scatterIconsIndexes,
                soundModelFactory.GetWinSound());
        }
    }
}
