/*
 * Slot124 regular spin animation. The component builds its win line animation as a
 * Slot124RegularSpinLineAction, which overrides only how the icon id for each drawn cell is
 * chosen.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot124
{
    internal class Slot124RegularSpinAnimationComponent : RegularSpinAnimationComponent
    {
        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // Passes the base component's wild, bonus and scatter index lists and the sound
            // model's win sound into the action, with "repeated" as the animation name.
            return new Slot124RegularSpinLineAction(MachineEnvironment.ReelEngine, response.ViewReels
                , response.WinLines, MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject
                , GetRegularSpinConfig(), "repeated", _wildsIconsIndexes, _bonusIconsIndexes
                , _scatterIconsIndexes, soundModelFactory.GetWinSound());
        }
    }

    internal class Slot124RegularSpinLineAction : RegularSpinLineAction
    {
        public Slot124RegularSpinLineAction(ReelEngine engine
            , System.Collections.Generic.List<System.Collections.Generic.List<int>> viewReels
            , System.Collections.Generic.IEnumerable<Line> winLines
            , ILineModel lineModel
            , IReelsLinesObject lineRenderer
            , ISpinConfig config, string animation
            , System.Collections.Generic.List<int> wildIndexes
            , System.Collections.Generic.List<int> bonusIndexes
            , System.Collections.Generic.List<int> scatterIndexes, SoundPlayerNode sound) : base(engine, viewReels, winLines, lineModel, lineRenderer
            , config, animation, wildIndexes, bonusIndexes, scatterIndexes, sound)
        {
        }
        
        /// <summary>
        /// Each drawn cell takes its icon from the engine's stopped icon at that reel and line, so
        /// the drawing follows what the reels stopped on.
        /// </summary>
        protected override int GetDrawId(int reelIndex, int lineIndex)
        {
            return Engine.GetStopedIconIndex(reelIndex, lineIndex);
        }
    }
}
