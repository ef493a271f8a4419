/*
 * Plays one prepared step of the win lines: its frames and line, taken as given in an
 * AnimationLinesDataItem. It draws the batch, starts each animated icon, and blinks for the
 * longest of their animations. Then it stops those icons and clears the renderer. The icons and
 * lines are never recomputed here, so any choice about which icons stay still is made by whoever
 * builds the item.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;

namespace TelmeRia.Slot.Actions.Lines
{
    /// <summary>
    /// One step of the win lines: draws its lines, plays its icons' single animation (the win animation unless another is
    /// named), blinks the lines for as long as the longest of those animations, then stops them and takes the lines off.
    /// </summary>
    public class SingleLineBlinkAction : BaseLineAction
    {
        protected readonly AnimationLinesDataItem _animationData;
        protected readonly string _singleAnimName;

        public SingleLineBlinkAction(IReelEngine engine, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer,
            ISpinConfig config, string animation, AnimationLinesDataItem animationData, string singleAnimName = null)
            : base(engine, null, winLines, lineModel, lineRenderer, config, animation)
        {
            // A null item becomes an empty one. Nothing is drawn or animated, and the blink runs
            // for its own length.
            _animationData = animationData ?? new AnimationLinesDataItem();
            // Without a name, the win animation passed in is used. The same name starts, stops and
            // times the icons.
            _singleAnimName = singleAnimName ?? animation;
        }

        protected override AbstractIntervalAction Build() => CreateLineAnimation();

        protected virtual AbstractIntervalAction CreateLineAnimation()
        {
            // Only icons flagged IsAnimated are started, timed and stopped. A wild cleared by
            // CreateAnimationItem keeps still, though its frame is still drawn.
            var animated = _animationData.IconsBatch.Where(icon => icon.IsAnimated).ToList();
            var actions = new List<AbstractIntervalAction> { ActionPlans.Line.AddLinesToDraw(LineRenderer, _animationData.LinesBatch) };
            actions.AddRange(animated.Select(icon => StartAnimationOnIcon(icon.Reel, icon.Line)));
            // For example, with a 400 ms blink and 3 iterations, the blink lasts 1200 ms on its
            // own. If an icon's animation runs 2000 ms, it is wrapped to last 2000 ms instead.
            actions.Add(BlinkFor(animated, _singleAnimName, BlinkIterations));
            actions.AddRange(animated.Select(icon => StopAnimationOnIcon(icon.Reel, icon.Line)));
            // BlinkFor builds its blink with clear set to false, so the lines are taken off here,
            // after the icons stop.
            actions.Add(ActionPlans.Line.ClearLines(LineRenderer));
            return new SequenceInterval(actions);
        }

        /// <summary>
        /// This override, and the stop below, use the single animation name instead of Animation,
        /// which BaseLineAction's versions use.
        /// </summary>
        protected override AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex) =>
            ActionPlans.Line.StartAnimationOnIcon(Engine, reelIndex, lineIndex, _singleAnimName);

        protected override AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex) =>
            ActionPlans.Line.StopAnimationOnIcon(Engine, reelIndex, lineIndex, _singleAnimName);
    }
}
