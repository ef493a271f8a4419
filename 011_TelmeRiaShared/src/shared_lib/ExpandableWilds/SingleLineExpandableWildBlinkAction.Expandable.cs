/*
 * Builds the blink sequence for one win line in which wild reels are shown expanded. Animated
 * icons start their animation, and the line segments are drawn. The lines then blink for a
 * duration taken from the icon animations or the wild's cycle animation. Finally all icon
 * animations are stopped and the lines are cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Extensions;
using TelmeRia.Slot.SlotCommon.Slot106;

namespace TelmeRia.Slot.Actions.ExpandableWilds
{
	/// <summary>
	/// Contains changes from SingleLineBlinkAction base class to support expandable wilds
	/// </summary>
	internal class SingleLineExpandableWildBlinkAction : SingleLineBlinkAction
    {
        private readonly AnimationLinesDataItem _animationData;
        private readonly List<int> _wildIcons;
        private readonly IReelAnimationActivator _wildActivator;
		/// <summary>
		/// This is an instance field that is never reset. Once a wild has been met, later animated
		/// icons, even in a later Build call, no longer raise the duration.
		/// </summary>
		private bool _ignoreIconDuration;

        public SingleLineExpandableWildBlinkAction(
            IReelEngine engine,
            IEnumerable<Line> winLines,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            ISpinConfig config,
            string animation,
            AnimationLinesDataItem animationData,
            List<int> wildIcons,
            IReelAnimationActivator wildActivator)
            : base(
                engine,
                winLines,
                lineModel,
                lineRenderer,
                config,
                animation,
				animationData,
                null)
        {
            _animationData = animationData;
            _wildIcons = wildIcons;
            _wildActivator = wildActivator;
        }

        protected override AbstractIntervalAction Build()
        {
            var sequence = new List<AbstractIntervalAction>();
			float iconDuration = 0;

			// With no icon duration, this blink runs only on the configured duration and iteration
			// count.
			AbstractIntervalAction drawLineBatch = new LineBlinkAction(LineRenderer, Config.BlinkDuration, Config.BlinkIterations);

			foreach (var iconIndex in _animationData.IconsBatch)
            {
                if (iconIndex.IsAnimated)
                {
                    // The length is read from the icon's action stored under the empty-string key,
                    // if that action is an interval action.
                    var drawable = Engine.IconModel.Icon(iconIndex.DrawableIndex, true);
                    if (drawable != null &&
                        drawable is ControlNode controlNode &&
                        controlNode.Actions.TryGetValue(string.Empty, out var action))
                    {
                        // The longest animation wins while no wild has been met. For example,
                        // icons of 800 and 1500 give 1500.
                        if (action is AbstractIntervalAction intervalAction && intervalAction.DurationInMilliseconds > iconDuration && !_ignoreIconDuration)
                        {
                            iconDuration = intervalAction.DurationInMilliseconds;
                        }
                    }

                    sequence.Add(StartAnimationOnIcon(iconIndex.Reel, iconIndex.Line));
                } 
                else if (_wildIcons.Contains(iconIndex.DrawableIndex))
				{
					// This assigns rather than takes the maximum. An animated 800 followed by a
					// wild lasting 500 gives 500. A wild lasting 1200 followed by an animated 1500
					// stays at 1200, because of the flag set below.
					iconDuration = _wildActivator.AnimationDuration(iconIndex.Reel, iconIndex.Line, iconIndex.DrawableIndex, WildActivator.CycleAnimation);
					_ignoreIconDuration = true;
                }
            }

            sequence.Add(AddDrawableLines(_animationData.LinesBatch));

			// Any positive duration wraps the blink in a TimedIntervalAction set to that duration,
			// and zero leaves the blink unchanged.
			sequence.Add(iconDuration > 0 ?
                new TimedIntervalAction(drawLineBatch, iconDuration) :
                drawLineBatch);

            // Stop is issued for every entry in the batch, including wild and non-animated ones.
            sequence.AddRange(_animationData.IconsBatch.Select(iconIndex => StopAnimationOnIcon(iconIndex.Reel, iconIndex.Line)));
            sequence.Add(new ClearLinesAction(LineRenderer));

            // The order is start animations, add line segments, blink, stop animations, then clear
            // the lines.
            return new SequenceInterval(sequence);
        }
    }
}
