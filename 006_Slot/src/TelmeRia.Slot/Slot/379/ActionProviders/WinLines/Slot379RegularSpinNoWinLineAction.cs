/*
 * Builds the per-line blink animations for a regular spin and uses Slot355SingleLineBlinkAction,
 * which works through Slot355ReelEngineHelper. Lines without sound get a plain blink. Lines with
 * sound are checked for wild icons: a line that contains a wild plays the first available wild
 * icon sound around a blink, and any other line gets a SingleLineSoundBlinkAction that wraps the
 * given no-sound action. A separate overload builds a SingleLineSoundBlinkAction directly with the
 * line model, renderer, config and animation name.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Slot.Slot355;
using TelmeRia.Slot.Slot.Slot355.Animations;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using System.Linq;
using Line = TelmeRia.Core.ReelNetAPI.Model.Line;

namespace TelmeRia.Slot.Slot.Slot379.ActionProviders.WinLines
{
    /// <summary>
    /// No win line action with blinking jacks as in Slot355 version.
    /// </summary>
    internal class Slot379RegularSpinNoWinLineAction : RegularSpinNoWinLineAction
    {
        /// <summary>
        /// Assigned by GetLineWithWildSound on each call and shared by the play and stop actions
        /// built there; each later call overwrites it.
        /// </summary>
        protected SoundPlayerNode Sound;
        private readonly Slot355ReelEngineHelper _reelEngineHelper;
        
        public Slot379RegularSpinNoWinLineAction(
            Slot355ReelEngineHelper reelEngineHelper,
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
            IList<int> excludeIndexes = null)
            : base( engine, viewReels, winLines, lineModel, lineRenderer, config, animation, wildIndexes, bonusIndexes,
                scatterIndexes, sound, excludeIndexes)
        {
            _reelEngineHelper = reelEngineHelper;
        }

        /// <summary>
        /// No-sound variant: a blink built from this line's animation item with no extra animation
        /// name.
        /// </summary>
        protected override AbstractIntervalAction GetSingleLineWithoutSoundAction(Line line)
        {
            return new Slot355SingleLineBlinkAction(
                _reelEngineHelper, 
                Engine,
                WinLines,
                LineModel,
                LineRenderer,
                Config,
                Animation,
                GetAnimationItem(line));
        }

        protected override AbstractIntervalAction GetSingleLineWithSoundAction(
            Line line,
            AbstractIntervalAction noSoundAction)
        {
            // Wilds are found by intersecting the drawable indexes of the line's icons with the
            // wild indexes. For example, icons 2, 7, 12 and wilds 7, 20 give [7].
            var animationData = GetAnimationItem(line);
            var wildIcons = animationData.IconsBatch
                .Select(p => p.DrawableIndex)
                .Intersect(_wildIndexes)
                .ToList();

            // Only lines that contain a wild get the wild sound; every other line wraps
            // noSoundAction in a sound blink.
            return wildIcons.Any()
                ? GetLineWithWildSound(animationData, wildIcons)
                : (AbstractIntervalAction) new SingleLineSoundBlinkAction(
                    Engine,
                    WinLines,
                    animationData,
                    _wildIndexes,
                    noSoundAction);
        }

        /// <summary>
        /// Overload with no no-sound action: it passes null for that argument and supplies the line
        /// model, renderer, config and animation instead.
        /// </summary>
        protected override AbstractIntervalAction GetSingleLineWithSoundAction(Line line)
        {
            return new SingleLineSoundBlinkAction(
                Engine,
                WinLines,
                GetAnimationItem(line),
                _wildIndexes,
                null,
                LineModel,
                LineRenderer,
                Config,
                Animation
                );
        }

        private AbstractIntervalAction GetLineWithWildSound(AnimationLinesDataItem animationData,
            IEnumerable<int> wildIcons)
        {
            // Stops at the first wild whose icon model returns a sound. If none of them does,
            // Sound keeps the value from the last wild checked, which is null.
            foreach (var icon in wildIcons)
            {
                Sound = Engine.IconModel.GetIconSound(icon);
                if (Sound != null)
                {
                    break;
                }
            }

            // Unlike the no-sound variant, this blink receives the animation name "anim".
            var singleLine = new Slot355SingleLineBlinkAction(
                _reelEngineHelper,
                Engine,
                WinLines,
                LineModel,
                LineRenderer,
                Config,
                Animation,
                animationData,
                "anim"
            );

            // The sound starts before the blink and stops after it, so it spans the blink's
            // duration.
            return new SequenceInterval(
                new PlaySoundAction(Sound),
                singleLine,
                new StopSoundAction(Sound)
            );
        }
    }
} 
