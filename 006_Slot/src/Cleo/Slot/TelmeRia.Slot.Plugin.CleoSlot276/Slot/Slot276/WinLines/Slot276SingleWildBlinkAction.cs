/*
 * Builds one sequence for the winning icons. Each animated icon in the batch is either handed to
 * the wild-reel controller, when its reel is in the wild-reel list, or gets its own start
 * animation and a matching stop queued for later. A scale blink on the target node follows, timed
 * by the icon animation duration found during the loop. The queued stops come last. Skip ends the
 * action directly.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.Slot.Slot276.Characters.Cleo;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot276.WinLines
{
	internal class Slot276SingleWildBlinkAction : BaseAnimWinScaleAction, ISkippableAction
	{
		private readonly AnimationScaleDataItem _animationData;
		private readonly Slot276WildReelController _controller;
		private readonly IList<int> _wildReels;
		private readonly string _singleAnimName = string.Empty;

		public Slot276SingleWildBlinkAction(IReelEngine engine,
			List<Line> winLines,
			ISpinConfig config,
			string animation,
			AnimationScaleDataItem animationData,
			AbstractNode objectToScale,
			Slot276WildReelController controller,
			IList<int> wildReels) : base(engine, winLines, null, config, null, animation, objectToScale)
		{
			_animationData = animationData;
			_controller = controller;
			_wildReels = wildReels;
		}

		protected override AbstractIntervalAction Build()
		{
			return CreateLineAnimation();
		}

		protected virtual AbstractIntervalAction CreateLineAnimation()
		{
			var animations = new List<AbstractIntervalAction>();
			var postAnimations = new List<AbstractIntervalAction>();
			// Overwritten on every animated icon, so it ends as the duration of the last one
			// looked up; it stays 0 if there are none or the lookup yields nothing.
			float scaleDuration = 0;
			for (var i = 0; i < _animationData.IconsBatch.Count; i++)
			{
				var iconIndex = _animationData.IconsBatch[i];
				// Non-animated icons are skipped entirely: neither started nor stopped.
				if (!iconIndex.IsAnimated)
				{
					continue;
				}

				var icon = Engine.IconModel.Icon(iconIndex.DrawableIndex, true);
				scaleDuration = icon?.GetAnimation(_singleAnimName)?.DurationInMilliseconds ?? 0;

				// For an icon on a wild reel, the controller animates the whole reel and no stop
				// is queued for it.
				if (_wildReels.Contains(iconIndex.Reel))
				{
					animations.Add(new FuncIntervalAction(() => { _controller.StartReelAnimation(iconIndex.Reel); }, true));
					
				}
				else
				{
					// Starts and stops are split so that every start runs before the blink and
					// every stop after it.
					animations.Add(StartAnimationOnIcon(iconIndex.Reel, iconIndex.Line));
					postAnimations.Add(StopAnimationOnIcon(iconIndex.Reel, iconIndex.Line));
				}
			}


			ScaleBlinkAction blink = new ScaleBlinkAction(ObjectToScale, Config.ScaleEffectDelta,
				Config.ScaleEffectFreezeCoef, scaleDuration, Config.BlinkIterations);

			// A positive duration caps the blink at that length (e.g. 1200 ms gives a 1200 ms
			// timed action); at 0 the blink runs by its own iteration count.
			animations.Add(scaleDuration > 0
				? new TimedIntervalAction(blink, scaleDuration)
				: blink);

			animations.AddRange(postAnimations);
			
			return new SequenceInterval(animations);
		}

		public void Skip()
		{
			End();
		}
	}
}
