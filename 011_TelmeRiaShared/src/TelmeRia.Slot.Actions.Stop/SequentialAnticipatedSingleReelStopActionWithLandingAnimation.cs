/*
 * Variant of the single-reel stop that changes only how anticipators are shown. For each icon
 * index whose reel list matches, it starts the anticipator and plays its anticipator sound at
 * once, whether or not the icon landed on this reel.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Stop
{
    public class SequentialAnticipatedSingleReelStopActionWithLandingAnimation :
        SequentialAnticipatedSingleReelStopAction
    {
        public SequentialAnticipatedSingleReelStopActionWithLandingAnimation(IReelEngine engine, int reelId,
            IEnumerable<int> iconsOnReel, int stopDelay, ISpinConfig spinConfig, IAnticipationConfig config,
            IReelSoundModel sounds, IReelAnimationActivator anticipatorActivators,
            bool needStartAnticipatorOnNextReel, bool nextReelHasAnticipatedIcon, bool prevReelWasAnticipated) : base(
            engine, reelId, iconsOnReel, stopDelay, spinConfig, config, sounds, anticipatorActivators,
            needStartAnticipatorOnNextReel, nextReelHasAnticipatedIcon, prevReelWasAnticipated)
        {
        }

        protected override IEnumerable<AbstractIntervalAction> ShowAnticipator(int index, int reel)
        {
            var actions = new List<AbstractIntervalAction>();
            var iconId = _config.AnticipationIcons[index];
            // When the icon is absent from this reel, IndexOf in GetShowAnticipatorAction yields
            // -1, and that position is passed to the activator.
            actions.Add(GetShowAnticipatorAction(index, iconId, reel));
            var action1 = new PlaySoundAction(_sounds.GetAnticipatorSound(reel, iconId));
            actions.Add(action1);
            return actions;
        }
    }
}
