/*
 * Reel stop action whose anticipation effects always target reel 3, whichever reel it stops. Build
 * appends a StopAnticipationAction for reel 3, and for any reel stopping without anticipation.
 * ShowAnticipator starts the anticipator on reel 3 only when reel 3 is among the index's
 * anticipation reels, but it always plays reel 3's anticipator sound.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Slot.Actions.Anticipators;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;

namespace TelmeRia.Slot.Slot.Slot205.Animations
{
    internal class Slot205SingleReelStopAction : SingleReelStopAction
	{
		public Slot205SingleReelStopAction(
			int reelId,
			IReelEngine engine,
			IList<int> iconsOnReel,
			IAnticipationConfig config,
			int stopDelay,
			bool showAnticipation,
			bool accelerateReel,
			IReelAnimationActivator anticipatorActivator,
			IReelSoundModel sounds) : base (
				engine,
				reelId,
				iconsOnReel,
				stopDelay,
				showAnticipation,
				config,
				accelerateReel,
				sounds,
				anticipatorActivator)
		{}

		protected override AbstractIntervalAction Build()
		{
			AbstractIntervalAction baseAction = base.Build();

			// Reel 1 showing anticipation returns baseAction unchanged; reel 1 without
			// anticipation, or reel 3 in either case, gets the stop-anticipation step after the
			// stop.
			if (_reelId != 3 && _showAnticipation)
			{
				return baseAction;
			}

			var stopAnticipationAction = new StopAnticipationAction(_engine, _anticipatorActivator, _config);
			var tasks = new AbstractIntervalAction[] {
				baseAction,
				stopAnticipationAction
			};
			return new SequenceInterval(tasks);
		}

		protected override IEnumerable<AbstractIntervalAction> ShowAnticipator(int index)
		{
			// Read when ShowAnticipator is called, before the returned actions run, so the index
			// must be valid in AnticipationIcons.
			int anticipatedIconId = _config.AnticipationIcons[index];
			return new List<AbstractIntervalAction>
			{
				new FuncIntervalAction(() => {
					// The activator may be null, in which case only the sound plays.
					if (_anticipatorActivator != null && _config.AnticipationReels[index].Contains(3))
					{
						_anticipatorActivator.Start(3, -1, anticipatedIconId, index);
					}
				}, true),
				new PlaySoundAction(_sounds.GetAnticipatorSound(3, index))
			};
		}
	}
}
