/*
 * Builds one blink pass over the winning icons as a single sequence. It starts each animated icon,
 * runs the scale blink on the scaled object, then stops the same icons. Icon rows are shifted by
 * _offset, and the blink length comes from an icon animation's duration.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Actions.Scale;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot370.WinLines
{
    internal class Slot370SingleScaleBlinkAction: SingleScaleBlinkAction
    {
        private readonly int _offset;

        public Slot370SingleScaleBlinkAction(IReelEngine engine, List<Line> winLines, ISpinConfig config, string animation,
            AnimationScaleDataItem animationData, AbstractNode objectToScale, int offset, string singleAnimName = null) : base(engine, winLines, config, animation, animationData, objectToScale, singleAnimName)
        {
            _offset = offset;
        }
        
        protected override AbstractIntervalAction CreateLineAnimation()
        {
            var result = new List<AbstractIntervalAction>(_animationData.IconsBatch.Count + 2);
            var offActions = new List<AbstractIntervalAction>(_animationData.IconsBatch.Count);
            var iconDuration = 0f;

            foreach (var batch in _animationData.IconsBatch)
            {
                if (batch.IsAnimated)
                {
                    var icon = Engine.IconModel.Icon(batch.DrawableIndex);
                    var id = icon.GetAnimation(_singleAnimName);
                    // Overwritten for each animated batch, so the last one sets the length:
                    // durations 800 then 1200 leave 1200. With no animated batch it stays 0.
                    iconDuration = id.DurationInMilliseconds;

                    result.Add(StartAnimationOnIcon(batch.Reel, batch.Line + _offset));
                    offActions.Add(StopAnimationOnIcon(batch.Reel, batch.Line + _offset));
                }
            }
            
            AbstractIntervalAction scaleBlinkAction = new ScaleBlinkAction(ObjectToScale, Config.ScaleEffectDelta, Config.ScaleEffectFreezeCoef, iconDuration, Config.BlinkIterations);
            // A positive duration wraps the blink in a timed action of that length. At 0 the blink
            // is added unwrapped.
            result.Add(iconDuration > 0 ? new TimedIntervalAction(scaleBlinkAction, iconDuration) : scaleBlinkAction);
            // Stop actions come after the blink, so the icons keep animating until it ends.
            result.AddRange(offActions);

            return new SequenceInterval(result);
        }
    }
}
