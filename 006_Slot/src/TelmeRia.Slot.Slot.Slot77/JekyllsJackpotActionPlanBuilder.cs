/*
 * Action plan builder that puts a fast cash animation ahead of each kind of win-line animation:
 * regular, free spins, scatter, bonus and auto spins. Each override builds a SequenceInterval. Its
 * first step animates only the lines that count as fast cash, through the injected animator, or is
 * an empty action when there are none. Its second step is the base class animation for the same
 * lines.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Icons;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions.Interval;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot77
{
	internal class JekyllsJackpotActionPlanBuilder : CustomBonusActionPlanBuilder
	{
		/// <summary>
		/// Builds the fast cash step; it receives only the filtered fast cash lines.
		/// </summary>
		protected readonly JekyllsJackpotFastCashLineAnimator _fastCashLineAnimator;

		public JekyllsJackpotActionPlanBuilder(ReelEngine engine, ILineModel lineModel, IReelsLinesObject lineRenderer, string animationName, IList<IReelAnimationActivator> anticipatorActivator, IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator, List<IconDescr> wildIcons, IWildEnumerator wildEnumerator, ICustomBonusGraphicsSlotParams bonusParams, JekyllsJackpotFastCashLineAnimator fastCashLineAnimator)
			: base(engine, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, wildEnumerator, bonusParams)
		{
			_fastCashLineAnimator = fastCashLineAnimator;
		}

		public override AbstractIntervalAction BuildRegularLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
		{
			// The fast cash step runs to completion before the regular animation starts. The base
			// animation still gets the full winLines list, including any fast cash lines.
			return new SequenceInterval(BuildFastCashLineAnimation(winLines, viewReels, sounds, config), base.BuildRegularLineAnimation(winLines, viewReels, config, sounds));
		}

		public override AbstractIntervalAction BuildFreeSpinsLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
		{
			// Goes through the free-spins hook, so a subclass can give free spins a different fast
			// cash step.
			return new SequenceInterval(BuildFreeSpinsFastCashLineAnimation(winLines, viewReels, sounds, config), base.BuildFreeSpinsLineAnimation(winLines, viewReels, config, sounds));
		}

		public override AbstractIntervalAction BuildScatterLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds)
		{
			return new SequenceInterval(BuildFastCashLineAnimation(winLines, viewReels, sounds, config), base.BuildScatterLineAnimation(winLines, viewReels, config, anticipatorConfig, sounds));
		}

		public override AbstractIntervalAction BuildBonusLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds)
		{
			return new SequenceInterval(BuildFastCashLineAnimation(winLines, viewReels, sounds, config), base.BuildBonusLineAnimation(winLines, viewReels, config, anticipatorConfig, sounds));
		}

		public override AbstractIntervalAction BuildAutoSpinsLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
		{
			return new SequenceInterval(BuildFastCashLineAnimation(winLines, viewReels, sounds, config), base.BuildAutoSpinsLineAnimation(winLines, viewReels, config, sounds));
		}

		protected virtual AbstractIntervalAction BuildFastCashLineAnimation(IEnumerable<Line> winLines, List<List<int>> viewReels, IReelSoundModel soundModel, ISpinConfig config)
		{
			// The filter is materialised into a list so the count check and the animator use the
			// same lines.
			List<Line> list = winLines.Where(IsFastCashLine).ToList();
			if (list.Count > 0)
			{
				return _fastCashLineAnimator.BuildFastCashLineAnimation(list, viewReels, soundModel, config);
			}
			// A zero-length action keeps the sequence valid and adds no delay when no line
			// qualifies.
			return new EmptyIntervalAction(0f);
		}

		/// <summary>
		/// Default free-spins hook; it is the same as the regular fast cash step unless overridden.
		/// </summary>
		protected virtual AbstractIntervalAction BuildFreeSpinsFastCashLineAnimation(IEnumerable<Line> winLines, List<List<int>> viewReels, IReelSoundModel soundModel, ISpinConfig config)
		{
			return BuildFastCashLineAnimation(winLines, viewReels, soundModel, config);
		}

		protected static bool IsFastCashLine(Line line)
		{
			// A line counts as fast cash only when its LineIndex is 0 and it has exactly one icon
			// index. Index 0 with two icons, or index 1 with one icon, does not count.
			if (line.LineIndex == 0)
			{
				return line.IconsIndexes.Count == 1;
			}
			return false;
		}
	}
}
