/*
 * Blinks one win line while animating its icons, redirecting icon animations to an overlapping
 * entity wherever one covers the cell. CreateLineAnimation gathers the start and stop actions into
 * one series around a line blink. The blink's time is tied to the longest icon animation.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot348.SpinLineAction
{
    internal class Slot348SingleLineBlinkAction : SingleLineBlinkAction
    {
        private ReelEngineOverlappingIconsController _controller;
        
        public Slot348SingleLineBlinkAction(IReelEngine engine, IEnumerable<Line> winLines,
            ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation,
            AnimationLinesDataItem animationData, ReelEngineOverlappingIconsController controller, string singleAnimName = null)
            : base(engine, winLines, lineModel, lineRenderer, config, animation,animationData, singleAnimName)
        {
            _controller = controller;
        }
        
        /// <summary>
        /// A covered cell starts the named Animation on the overlapping entity inside an interval
        /// action; uncovered cells use the base behaviour.
        /// </summary>
        protected override AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex)
        {
            if (_controller.TryGet(reelIndex, lineIndex, out var entity))
            {
                return new FuncIntervalAction(() =>
                {
                    Engine.StartAnimation(entity, Animation);
                }, true);
            }

            return base.StartAnimationOnIcon(reelIndex, lineIndex);

        }

        /// <summary>
        /// Mirrors StartAnimationOnIcon, so each entity that was started is stopped the same way.
        /// </summary>
        protected override AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex)
        {
            if (_controller.TryGet(reelIndex, lineIndex, out var entity))
            {
                return new FuncIntervalAction(() =>
                {
                    Engine.StopAnimation(entity, Animation);
                }, true);
            }

            return base.StopAnimationOnIcon(reelIndex, lineIndex);
        }
        
        protected override AbstractIntervalAction CreateLineAnimation()
        {
            var animations = new List<AbstractIntervalAction>();
            var stopAnimations = new List<AbstractIntervalAction>();
            var iconAnimationDuration = 0f;
            AbstractIntervalAction lineBlink = new LineBlinkAction(LineRenderer, Config.BlinkDuration, Config.BlinkIterations);

            // Only animated icons contribute. Each one adds a start action and a matching stop
            // action, and may raise the duration, which is taken from its drawable's
            // _singleAnimName animation.
            foreach (var index in _animationData.IconsBatch)
            {
                if (!index.IsAnimated)
                    continue;

                // Keeps the longest duration: icons lasting 800 and 1200 ms leave 1200.
                iconAnimationDuration = System.Math.Max(iconAnimationDuration, Engine.IconModel.Icon(index.DrawableIndex).GetAnimation(_singleAnimName)
                    .DurationInMilliseconds);
                animations.Add(StartAnimationOnIcon(index.Reel, index.Line));
                stopAnimations.Add(StopAnimationOnIcon(index.Reel, index.Line));
            }

            // Series order: all start actions, a line clear, the blink, all stop actions, then a
            // final clear.
            animations.Add(new ClearLinesAction(LineRenderer));
            // With no animated icon, or only zero-length animations, the duration stays 0 and the
            // plain blink is used unwrapped.
            animations.Add(iconAnimationDuration > 0 ? new TimedIntervalAction(lineBlink, iconAnimationDuration) : lineBlink);
            animations.AddRange(stopAnimations);
            animations.Add(new ClearLinesAction(LineRenderer));

            return new SeriesAction(animations);
        }
    }
}
