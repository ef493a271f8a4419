/*
 * Stop sequence for Slot205 reels, built on the Slot144 landing stop action. Any anticipation icon
 * on a reel counts toward every anticipation index. CreateReelStopAction builds one
 * Slot205SingleReelStopAction per reel. Anticipation is shown only on reel 2, and acceleration is
 * requested when reels 1 and 2 each hold exactly one anticipation icon. Reel 3 waits the
 * anticipation continue duration when UseAnticipationDelay is set.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot144;

namespace TelmeRia.Slot.Slot.Slot205.Animations
{
	internal class Slot205SlotStopActionWithManyScatters : Slot144SlotStopActionWithLanding
	{
		private const int ReelBeforeLuckyId = 2;
		private const int LongSpinDelay = 1000;

		private readonly bool _isNeedToDelay;

		public Slot205SlotStopActionWithManyScatters(
			ReelEngine engine,
			List<List<int>> viewReels,
			ISpinConfig spinConfig,
			IReelSoundModel sounds,
			IAnticipationConfig anticipationConfig,
			IReelAnimationActivator anticipatorActivator,
			IList<ILandingAnimator> landingAnimators,
			int maxWinIconsOnReel,
			bool isNeedToDelay = false) : base(
				engine,
				viewReels,
				spinConfig,
				anticipationConfig,
				sounds,
				anticipatorActivator,
				landingAnimators,
				maxWinIconsOnReel)
		{
			_isNeedToDelay = isNeedToDelay;
		}

		protected override AbstractIntervalAction CreateReelStopAction(int reel, ReelStopParams parameters)
		{
			// The extra 1000 applies only to reel 0: with a base delay of 300 and a long spin,
			// reel 0 gets 1300 and the other reels keep 300.
			int delay = parameters.Delay + (_isNeedToDelay && reel == 0 ? LongSpinDelay : 0);
			return new Slot205SingleReelStopAction(
				reel,
				Engine,
				ViewReels[reel],
				AnticipationConfig,
				delay,
				parameters.ShowAnticipator,
				parameters.AddAccelerationFromNextReel,
				AnticipatorActivator,
				Sounds);
		}

		protected override bool CollectAnticipationParams(int reel, int index, int[] successAttempts, ref bool accelerate, ref bool showAnticipator)
		{
			bool hasReel = AnticipationConfig.AnticipationReels[index].Contains(reel);
			// The reel is counted as an attempt before IsLose runs, so IsLose sees only the listed
			// reels still to come as remaining.
			if (hasReel) AllAttempts[index]++;
			bool hasIcon = HasIcon(reel, index);
			// Once IsLocked is set for an index, that index counts as lost on every later reel.
			var lose = IsLocked[index] || IsLose(hasReel, hasIcon, index, reel, successAttempts);

			// Acceleration stays on once the base or an earlier reel has set it.
			accelerate = accelerate || (reel == ReelBeforeLuckyId && HasOneIconOnReel(1) && HasOneIconOnReel(ReelBeforeLuckyId));
			// Anticipation shows only on reel 2, and only while the index is not lost.
			showAnticipator = !lose && reel == ReelBeforeLuckyId;

			return lose;
		}

		protected override int GetDelay(int reel)
		{
			if (UseAnticipationDelay && reel == 3)
			{
				return AnticipationConfig.ContinueDurationAnticipating;
			}

			return SpinConfig.SpinStopDelay;
		}

		protected override bool ContainsOnReel(List<int> reel, int icon)
		{
			// The icon argument is not used: true when the reel holds any anticipation icon at
			// all.
			return reel.Any(x => AnticipationConfig.AnticipationIcons.Contains(x));
		}

		protected override bool IsLose(bool hasReel, bool hasIcon, int index, int reel, int[] successAttempts)
		{
			// Lost when remaining listed reels plus successes plus this reel's anticipation icons
			// fall below MinIconsForWin. With 5 listed reels, 3 attempts, 1 success and 1 icon
			// here, 5 - 3 + 1 + 1 = 4, which is lost if the minimum is 5.
			return hasReel && AnticipationConfig.AnticipationReels[index].Length - AllAttempts[index] + successAttempts[index]
				+ ViewReels[reel].CountIcons(AnticipationConfig.AnticipationIcons) < AnticipationConfig.MinIconsForWin[index];
		}

		protected override void IncrementSuccessAttempts(int[] successAttempts, int iconIndex, int reelIndex)
		{
			// Adds the reel's total anticipation-icon count to every index, ignoring iconIndex, so
			// a reel with two icons adds 2 to each entry.
			for (int i = 0; i < AnticipationConfig.AnticipationIcons.Length; i++)
			{
				successAttempts[i] += ViewReels[reelIndex].CountIcons(AnticipationConfig.AnticipationIcons);
			}
		}

		private bool HasOneIconOnReel(int reel)
		{
			return ViewReels[reel].CountIcons(AnticipationConfig.AnticipationIcons) == 1;
		}
	}
}
