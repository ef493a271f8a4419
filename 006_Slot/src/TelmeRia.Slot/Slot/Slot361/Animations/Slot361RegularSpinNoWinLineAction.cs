/*
 * Slot361 variant of the no-win-line animation that swaps in its own per-line actions. Lines
 * played without sound get a Slot361SingleLineBlinkAction, which finds icons through the Slot361
 * reel engine helper. Lines played with sound use the shared SingleLineSoundBlinkAction.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot361.Animations
{
    internal class Slot361RegularSpinNoWinLineAction : RegularSpinNoWinLineAction
    {
        /// <summary>
        /// Held only so it can be handed to each silent per-line blink action this class creates.
        /// </summary>
        private readonly Slot361ReelEngineHelper _reelEngineHelper;

        public Slot361RegularSpinNoWinLineAction(
            IReelEngine engine,
            List<List<int>> viewReels, 
            IEnumerable<Line> winLines, 
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,  
            ISpinConfig config, 
            string animation, 
            List<int> wildIndexes, 
            List<int> bonusIndexes, 
            List<int> scatterIndexes, 
            SoundPlayerNode sound, 
            Slot361ReelEngineHelper reelEngineHelper,
            IList<int>? excludeIndexes = null) : 
            base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation,
                wildIndexes, bonusIndexes, scatterIndexes, sound, excludeIndexes)
        {
            _reelEngineHelper = reelEngineHelper;
        }

        /// <summary>
        /// Called once per line and builds a new action each time, using the line's animation data
        /// and the fixed single animation name "anim".
        /// </summary>
        protected override AbstractIntervalAction GetSingleLineWithoutSoundAction(Line line)
        {
            return new Slot361SingleLineBlinkAction(Engine, WinLines, LineModel, LineRenderer, Config, Animation,
                GetAnimationItem(line), _reelEngineHelper, "anim");
        }

        protected override AbstractIntervalAction GetSingleLineWithSoundAction(Line line)
        {
            // The sound variant does not receive the reel engine helper, and the wild indexes go
            // only to this variant.
            return new SingleLineSoundBlinkAction(Engine, WinLines, GetAnimationItem(line), _wildIndexes, null, LineModel, LineRenderer, Config, Animation, "anim");
        }
    }
}
