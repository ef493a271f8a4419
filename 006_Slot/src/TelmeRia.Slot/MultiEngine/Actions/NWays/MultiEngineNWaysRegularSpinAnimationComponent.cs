using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.MultiEngine.Actions.NWays
{
    /// <summary>
    /// The regular spin of a multi engine slot that pays in ways: all its engines start and stop, but the ways are
    /// counted over the whole view reels, so the win lines are shown on the main engine with the response's lines.
    /// </summary>
    public class MultiEngineNWaysRegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        /// <summary>The free spins sound the no-win auto spin lines of derived slots (155) pass on; set by nothing, as in NoWinLinesRegularSpinAnimationComponent.</summary>
        protected Monosyne.Scene.V3.SoundPlayerNode FsSound;

        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            return new RegularSpinLineAction(MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines,
                MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, GetRegularSpinConfig(), "repeated",
                _wildsIconsIndexes, _bonusIconsIndexes, _scatterIconsIndexes, soundModelFactory.GetWinSound());
        }

        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            return new AutoSpinLineAction(MachineEnvironment.ReelEngine, response.WinLines, MachineEnvironment.LineModel,
                MachineEnvironment.LineRenderObject, MachineEnvironment.GameConfig.FreeSpinConfig, soundModelFactory.GetWinSound());
        }
    }
}
