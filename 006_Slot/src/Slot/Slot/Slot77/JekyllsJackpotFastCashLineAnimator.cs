/*
 * Builds the timed animation for fast-cash wins. For each win line it takes the first icon
 * position and records a yellow line around that symbol plus an icon entry, all in a single
 * AnimationLinesDataItem; the private builders read only item 0. The result is one sequence: stop
 * the spin-start sound, start the icon animations and sound, blink the lines, then stop the
 * animations and sound. Subclasses can change the blink count and remap icon ids.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using static TelmeRia.Core.BaseGame.ActionPlans;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using Monosyne;
using Monosyne.Actions.Interval;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot77
{
    internal class JekyllsJackpotFastCashLineAnimator
    {
        private readonly ReelEngine _engine;
        private readonly ILineModel _lineModel;
        private readonly string _animationName;
        private readonly IReelsLinesObject _lineRenderer;

        /// <summary>
        /// Number of blink cycles handed to Line.Blink; subclasses may override it.
        /// </summary>
        protected virtual int BlinkIterations
        {
            get { return 3; }
        }

        public JekyllsJackpotFastCashLineAnimator(ReelEngine engine, ILineModel lineModel, string animationName, IReelsLinesObject lineRenderer)
        {
            _engine = engine;
            _lineModel = lineModel;
            _animationName = animationName;
            _lineRenderer = lineRenderer;
        }

        /// <summary>
        /// Expects at least one win line, because the start and stop steps read IconsBatch[0] to
        /// choose the sound.
        /// </summary>
        public AbstractIntervalAction BuildFastCashLineAnimation(List<TelmeRia.Core.ReelNetAPI.Model.Line> winLines, List<List<int>> viewReels, 
            IReelSoundModel soundModel, ISpinConfig config)
        {
            var animationData = new AnimationLinesData();
            var lineBatchFastCash = new AnimationLinesDataItem();
            
            foreach (int iconIndex in winLines.Select(line => line.IconsIndexes[0]))
            {
                lineBatchFastCash.LinesBatch.Add(new ColoringLine(Color.Yellow, _lineModel.GetSymbolBoundLine(iconIndex).Line));
                int reel = iconIndex % viewReels.Count;
                int line = iconIndex / viewReels.Count;
                int icon = CorrectIconId(viewReels[reel][line]);

                lineBatchFastCash.IconsBatch.Add(new IconIndex(reel, line, icon, true));
            }
            animationData.Add(lineBatchFastCash);

            return BuildLineAnimation(animationData, soundModel, config.BlinkDuration);
        }

        /// <summary>
        /// Hook for subclasses to swap the icon id that is animated; by default the id is returned
        /// unchanged.
        /// </summary>
        protected virtual int CorrectIconId(int iconIndex)
        {
            return iconIndex;
        }

        private AbstractIntervalAction StartLineAnimations(AnimationLinesData animationData, float blinkDuration)
        {
            var actionsList = new List<AbstractIntervalAction>();

            // With no lines the sequence is empty, so nothing is drawn or blinked.
            if (animationData[0].LinesBatch.Count > 0)
            {
                actionsList.Add(Line.AddLinesToDraw(_lineRenderer, animationData[0].LinesBatch));
                actionsList.Add(Line.Blink(_lineRenderer, blinkDuration, BlinkIterations));
                actionsList.Add(Line.ClearLines(_lineRenderer));
            }

            return new SequenceInterval(actionsList);
        }

        private AbstractIntervalAction StartAnimationOnIcon(AnimationLinesData animationData)
        {
            // Every icon animation starts in parallel with one sound, which is taken only from the
            // first icon's drawable index.
            var animations =
                animationData[0].IconsBatch.Select(
                    iconIndex => Line.StartAnimationOnIcon(_engine, iconIndex.Reel, iconIndex.Line, _animationName))
                    .ToList<AbstractIntervalAction>();

            animations.Add(Sounds.Play(_engine.IconModel.GetIconSound(animationData[0].IconsBatch[0].DrawableIndex)));
            return new ParallelInterval(animations);
        }

        private AbstractIntervalAction StopAnimationOnIcon(AnimationLinesData animationData)
        {
            // Mirrors StartAnimationOnIcon and stops the same icons and the same first-icon sound.
            var animations =
                 animationData[0].IconsBatch.Select(
                     iconIndex => Line.StopAnimationOnIcon(_engine, iconIndex.Reel, iconIndex.Line, _animationName))
                     .ToList<AbstractIntervalAction>();

            animations.Add(Sounds.Stop(_engine.IconModel.GetIconSound(animationData[0].IconsBatch[0].DrawableIndex)));
            return new ParallelInterval(animations);
        }

        private AbstractIntervalAction BuildLineAnimation(AnimationLinesData animationData, IReelSoundModel soundModel, float blinkDuration)
        {
            // The order matters: the start-spin sound is silenced first, and the icons keep
            // animating through the whole blink until the last step stops them.
            return new SequenceInterval(new List<AbstractIntervalAction>
                {
                    Sounds.Stop(soundModel.GetStartSpinSound()),
                    StartAnimationOnIcon(animationData),
                    StartLineAnimations(animationData, blinkDuration),
                    StopAnimationOnIcon(animationData)
                });
        }
    }
}
