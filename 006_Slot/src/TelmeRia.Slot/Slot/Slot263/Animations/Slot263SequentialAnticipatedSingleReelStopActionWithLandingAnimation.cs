using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Stop;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot263.Animations
{
    /// <summary>
    /// The stop of one reel of slot 263: as the sequential anticipated stop with landing, but of the anticipations
    /// only the one that can still win (its id chosen by the slot's stop action) shows its anticipator.
    /// </summary>
    internal class Slot263SequentialAnticipatedSingleReelStopActionWithLandingAnimation : SequentialAnticipatedSingleReelStopActionWithLandingAnimation
    {
        private readonly int _anticipationId;

        public Slot263SequentialAnticipatedSingleReelStopActionWithLandingAnimation(IReelEngine engine, int reelId,
            IEnumerable<int> iconsOnReel, int stopDelay, bool showAnticipator, ISpinConfig spinConfig, IAnticipationConfig config,
            bool addAccelerationFromNextReel, IReelSoundModel sounds, IReelAnimationActivator anticipatorActivators,
            bool needStartAnticipatorOnNextReel, bool currentReelHasAnticipatedIcon, bool nextReelHasAnticipatedIcon,
            bool prevReelWasAnticipated, int anticipationId)
            : base(engine, reelId, iconsOnReel, stopDelay, spinConfig, config, sounds, anticipatorActivators,
                needStartAnticipatorOnNextReel, nextReelHasAnticipatedIcon, prevReelWasAnticipated)
        {
            _anticipationId = anticipationId;
        }

        protected override IEnumerable<AbstractIntervalAction> ShowAnticipator(int index, int reel)
        {
            return index == _anticipationId
                ? base.ShowAnticipator(index, reel)
                : Enumerable.Empty<AbstractIntervalAction>();
        }
    }
}
