/*
 * Blinks a single win line on top of SingleLineSoundBlinkAction. The base receives the wild icons
 * and an optional no-sound action through the constructor. CreateLineAnimation builds the same
 * series as the no-sound Slot414 variant: start the animated icons, blink the line for the longest
 * icon animation, stop the icons, clear the lines.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.Utils;


namespace TelmeRia.Slot.Slot.Slot414.Actions {
	
	internal class Slot414SingleLineSoundBlinkAction : SingleLineSoundBlinkAction {
		/// <summary>
		/// Every parameter after wildIcons is optional. The Slot414 regular no-win-line action
		/// passes null for noSoundAction and supplies the rest explicitly.
		/// </summary>
		public Slot414SingleLineSoundBlinkAction(IReelEngine engine, IEnumerable<Line> winLines, AnimationLinesDataItem animationData, IEnumerable<Int32> wildIcons, AbstractIntervalAction noSoundAction = null, ILineModel lineModel = null, IReelsLinesObject lineRenderer = null, ISpinConfig config = null, String animation = null, String singleAnimName = null) : base(engine, winLines, animationData, wildIcons, noSoundAction, lineModel, lineRenderer, config, animation, singleAnimName) {
		}
		
		protected override AbstractIntervalAction CreateLineAnimation() {
			var animations = new List<AbstractIntervalAction>();
			var stopAnimations = new List<AbstractIntervalAction>();
			var durationInMilliseconds = 0f;
			AbstractIntervalAction blinkLineRenderer = new LineBlinkAction(LineRenderer, Config.BlinkDuration, Config.BlinkIterations);

			foreach (var icon in  _animationData.IconsBatch) {
				if (!icon.IsAnimated) {
					continue;
				}

				// The blink length is the maximum single-animation length over the animated icons,
				// and it starts at 0.
				durationInMilliseconds = System.Math.Max(durationInMilliseconds, Engine.IconModel.Icon(icon.DrawableIndex, true).GetAnimation(_singleAnimName).DurationInMilliseconds);
				animations.Add(StartAnimationOnIcon(icon.Reel, icon.Line));
				stopAnimations.Add(StopAnimationOnIcon(icon.Reel, icon.Line));
			}

			// When the length is 0 the blink keeps its configured duration and iteration count;
			// otherwise it is timed to the slowest icon.
			animations.Add(durationInMilliseconds > 0 ? new TimedIntervalAction(blinkLineRenderer, durationInMilliseconds) : blinkLineRenderer);
			animations.AddRange(stopAnimations);
			animations.Add(new ClearLinesAction(LineRenderer));

			return new SeriesAction(animations);
		}
	}
}
