/*
 * Replaces the base win-line action's per-line steps with slot-specific blink actions that also
 * receive the spin animations helper. Both overrides pass the same engine, win lines, line model,
 * renderer, config, animation name and the animation item for the line; only the sound variant
 * also receives the wild icon indexes.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot235.Animations
{
    internal class Slot235RegularSpinLineAction: RegularSpinLineAction
    {
        private readonly ISpinAnimationsHelper _helper;

        public Slot235RegularSpinLineAction(ReelEngine engine, List<List<int>> viewReels, 
            IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation,
            List<int> wildIndexes, List<int> bonusIndexes, List<int> scatterIndexes, SoundPlayerNode sound, ISpinAnimationsHelper helper) 
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIndexes, bonusIndexes, scatterIndexes, sound)
        {
            // Kept only to pass on to each single-line action created below.
            _helper = helper;
        }
        
        protected override AbstractIntervalAction GetSingleLineWithoutSoundAction(Line line)
        {
            return new Slot235SingleLineBlinkAction(Engine, WinLines, LineModel, LineRenderer, Config, Animation, GetAnimationItem(line), _helper);
        }
        
        protected override AbstractIntervalAction GetSingleLineWithSoundAction(Line line)
        {
            // _wildIndexes comes from the base class; the silent variant above does not receive
            // it.
            return new Slot235SingleLineSoundBlinkAction(Engine, WinLines, LineModel, LineRenderer, Config, Animation, GetAnimationItem(line), _helper, _wildIndexes);
        }
    }
}
