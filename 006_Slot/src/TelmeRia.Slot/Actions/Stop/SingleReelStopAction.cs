using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Stop
{
    /// <summary>
    /// Stops one reel on its icons after stopDelay. An anticipated reel first shows the anticipators of the icons it is
    /// anticipated for (ShowAnticipator), and, when accelerateReel is set, it and the reels after it speed up to the
    /// anticipation's spin speed with the acceleration sound.
    /// </summary>
    public class SingleReelStopAction : BaseAction
    {
        protected readonly IReelEngine _engine;
        protected readonly int _reelId;
        protected readonly IEnumerable<int> _iconsOnReel;
        protected readonly int _stopDelay;
        protected readonly bool _showAnticipation;
        protected readonly IAnticipationConfig _config;
        protected readonly bool _accelerateReel;
        protected readonly IReelSoundModel _sounds;
        protected readonly IReelAnimationActivator _anticipatorActivator;

        public SingleReelStopAction(IReelEngine engine, int reelId, IEnumerable<int> iconsOnReel, int stopDelay,
            bool showAnticipation, IAnticipationConfig config, bool accelerateReel, IReelSoundModel sounds,
            IReelAnimationActivator anticipatorActivator)
        {
            _engine = engine;
            _reelId = reelId;
            _iconsOnReel = iconsOnReel;
            _stopDelay = stopDelay;
            _showAnticipation = showAnticipation;
            _config = config;
            _accelerateReel = accelerateReel;
            _sounds = sounds;
            _anticipatorActivator = anticipatorActivator;
        }

        protected override AbstractIntervalAction Build()
        {
            var actions = new List<AbstractIntervalAction>();
            if (_showAnticipation)
            {
                for (var index = 0; index < _config.AnticipationIcons.Length; index++)
                {
                    if (index < _config.AnticipationReels.Length && _config.AnticipationReels[index].Contains(_reelId))
                    {
                        actions.AddRange(ShowAnticipator(index));
                    }
                }
            }

            if (_accelerateReel)
            {
                actions.Add(new PlaySoundAction(_sounds.GetReelAccelerationSound()));
                actions.Add(new ChangeVelocityFromReelAction(_engine, _reelId, new Vector2D(0, _config.AnticipatedSpinSpeed),
                    _config.AcceleratedDuration));
            }

            actions.Add(new DelayAction(_stopDelay));
            actions.Add(new ReelStopAction(_engine, _reelId, _iconsOnReel));
            return new SeriesAction(actions);
        }

        /// <summary>Starts the anticipator of the anticipation icon (its index in AnticipationIcons) on this reel, with its sound.</summary>
        protected virtual IEnumerable<AbstractIntervalAction> ShowAnticipator(int index)
        {
            var anticipatedIconId = _config.AnticipationIcons[index];
            return new List<AbstractIntervalAction>
            {
                new FuncIntervalAction(() => _anticipatorActivator?.Start(_reelId, -1, anticipatedIconId, index), true),
                new PlaySoundAction(_sounds.GetAnticipatorSound(_reelId, index))
            };
        }
    }
}
