/*
 * Animates the icons of one win line while pulsing the scaled node. It starts the named animation
 * on each icon flagged as animated, runs a scale blink lasting as long as the longest of those
 * animations, then stops the icon animations. View reels and the win sound go to the base as null,
 * so this class works only from the animation data it is given. Skip ends it early.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Actions.Scale
{
    internal class SingleScaleBlinkAction : BaseAnimWinScaleAction, ISkippableAction
    {
        protected readonly AnimationScaleDataItem _animationData;
        protected readonly string _singleAnimName;


        public SingleScaleBlinkAction(IReelEngine engine, List<Line> winLines, ISpinConfig config, string animation,
            AnimationScaleDataItem animationData, AbstractNode objectToScale, string singleAnimName = null)
            : base(engine, winLines, null, config, null, animation, objectToScale)
        {
            _animationData = animationData;
            // A null name is replaced by an empty string, which is then looked up on each icon.
            _singleAnimName = singleAnimName ?? string.Empty;
        }

        protected override AbstractIntervalAction Build()
        {
            return CreateLineAnimation();
        }

        protected virtual AbstractIntervalAction CreateLineAnimation()
        {
            var actions = new List<AbstractIntervalAction>();
            var lineEndActions = new List<AbstractIntervalAction>();
            var duration = 0f;
            // Only animated icons add start and stop steps and count toward the duration, which is
            // the longest animation in milliseconds; e.g. icons of 800 and 1200 give 1200.
            for (var i = 0; i < _animationData.IconsBatch.Count; i++)
            {
                var icon = _animationData.IconsBatch[i];
                if (icon.IsAnimated)
                {
                    duration = System.Math.Max(duration, Engine.IconModel.Icon(icon.DrawableIndex, true).GetAnimation(_singleAnimName).DurationInMilliseconds);

                    actions.Add(StartAnimationOnIcon(icon.Reel, icon.Line));
                    lineEndActions.Add(StopAnimationOnIcon(icon.Reel, icon.Line));
                }
            }

            var animAction = new ScaleBlinkAction(ObjectToScale, Config.ScaleEffectDelta, Config.ScaleEffectFreezeCoef, duration,
                Config.BlinkIterations);

            // When some icon animated, the blink is bound to that duration; with none, duration is
            // 0 and ScaleBlinkAction builds an empty action.
            actions.Add(duration > 0
                    ? new TimedIntervalAction(animAction, duration)
                    : (AbstractIntervalAction)animAction);

            // Stop steps come after the blink, so icons keep animating for its whole length.
            actions.AddRange(lineEndActions);

            return new SequenceInterval(actions);
        }

        /// <summary>
        /// Lets a skippable series end this action at once.
        /// </summary>
        public void Skip()
        {
            End();
        }
    }
}
