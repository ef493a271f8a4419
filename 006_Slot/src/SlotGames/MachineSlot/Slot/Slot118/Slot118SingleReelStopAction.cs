/*
 * Stops a single reel with anticipation, redirecting the anticipator visual to the icon set chosen
 * for this stop. Every icon in one MixedAnticipationIcons set shares the anticipator of the set's
 * first icon. No anticipator is shown when no set is chosen (index -1) or when the anticipated
 * icon lies outside the chosen set. The anticipator sound hands over from reel to reel: showing it
 * on a reel stops that anticipator's sound on the previous reel and starts it on this one.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Actions.Stop;
using Monosyne.Actions.Interval;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot118
{
    internal class Slot118SingleReelStopAction : SequentialAnticipatedSingleReelStopAction
    {
        private readonly Slot118Config _customConfig;
        /// <summary>
        /// Index into MixedAnticipationIcons, or -1 when no set is chosen.
        /// </summary>
        private readonly int _iconSetWithAnticipationIndex;

        public Slot118SingleReelStopAction(TelmeRia.Core.IReelEngine engine,
            int reelId, IEnumerable<int> iconsOnReel, int stopDelay,
            bool showAnticipation, ISpinConfig spinConfig,
            IAnticipationConfig config, bool accelerateReel,
            IReelSoundModel sounds, TelmeRia.Core.AnimationActivators.IReelAnimationActivator anticipatorActivators,
            bool needStartAnticipatorOnNextReel, bool currentReelHasAnticipatedIcon, bool nextReelHasAnticipatedIcon, bool prevReelWasAnticipated,
            Slot118Config customConfig, int iconSetWithAnticipationIndex)
            : base(engine, reelId, iconsOnReel, stopDelay, spinConfig, config, sounds, anticipatorActivators, needStartAnticipatorOnNextReel, nextReelHasAnticipatedIcon, prevReelWasAnticipated)
        {
            _customConfig = customConfig;
            _iconSetWithAnticipationIndex = iconSetWithAnticipationIndex;
        }

        protected override IEnumerable<AbstractIntervalAction> ShowAnticipator(int index, int reel)
        {
            var list = new List<AbstractIntervalAction>();
            var anticipatorIconId = _config.AnticipationIcons[index];

            list.Add(GetShowAnticipatorAction(index, anticipatorIconId, reel));

            // Reel 0 has no previous reel whose sound needs stopping.
            if (reel > 0)
            {
                list.Add(new StopSoundAction(_sounds.GetAnticipatorSound(reel - 1, index)));
            }

            var playSoundAction = new PlaySoundAction(_sounds.GetAnticipatorSound(reel, index));
            list.Add(playSoundAction);

            return list;
        }

        protected override AbstractIntervalAction GetShowAnticipatorAction(int anticipatorId, int anticipatorIconId, int reel)
        {
            if (_iconSetWithAnticipationIndex == -1)
            {
                return new EmptyIntervalAction(0);
            }

            var currentIconSet = _customConfig.MixedAnticipationIcons[_iconSetWithAnticipationIndex];

            // An icon from another set gets an empty action, so only the chosen set's anticipator
            // appears.
            if (!currentIconSet.Any(iconId => iconId == anticipatorIconId))
            {
                return new EmptyIntervalAction(0);
            }

            // For example, with a set [5, 7] and anticipated icon 7, the base is called with 5 as
            // both the anticipator id and the icon id.
            var newAnticipatorId = currentIconSet[0];

            return base.GetShowAnticipatorAction(newAnticipatorId, newAnticipatorId, reel);
        }
    }
}
