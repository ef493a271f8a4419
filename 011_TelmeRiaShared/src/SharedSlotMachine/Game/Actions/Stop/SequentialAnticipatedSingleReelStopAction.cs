/*
 * Builds the stop sequence for one reel: wait the stop delay, stop the reel on its icons, then
 * either start anticipation or return later reels to normal speed. In the anticipation branch it
 * waits for this reel to stop and hides all anticipators. It then shows anticipators for icons
 * that landed here and target the next reel, and speeds up every later reel with the acceleration
 * sound. Otherwise it hides anticipators only if the previous reel was anticipated, then resets
 * later reels to spin speed at once. Protected virtual hooks let subclasses replace each piece.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Actions;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Actions.Stop
{
    public class SequentialAnticipatedSingleReelStopAction : BaseAction
    {
        protected readonly IReelEngine _engine;
        protected readonly int _reelId;
        protected readonly IEnumerable<int> _iconsOnReel;
        protected readonly int _stopDelay;
        protected readonly ISpinConfig _spinConfig;
        protected readonly IAnticipationConfig _config;
        protected readonly IReelSoundModel _sounds;
        protected readonly IReelAnimationActivator _anticipatorActivators;
        protected readonly bool _needStartAnticipatorOnNextReel;
        protected readonly bool _nextReelHasAnticipatedIcon;
        protected readonly bool _prevReelWasAnticipated;

        public SequentialAnticipatedSingleReelStopAction(IReelEngine engine, int reelId, IEnumerable<int> iconsOnReel,
            int stopDelay, ISpinConfig spinConfig, IAnticipationConfig config, IReelSoundModel sounds, IReelAnimationActivator anticipatorActivators,
            bool needStartAnticipatorOnNextReel, bool nextReelHasAnticipatedIcon, bool prevReelWasAnticipated)
        {
            _engine = engine;
            _reelId = reelId;
            _iconsOnReel = iconsOnReel;
            _stopDelay = stopDelay;
            _spinConfig = spinConfig;
            _config = config;
            _sounds = sounds;
            _anticipatorActivators = anticipatorActivators;
            _needStartAnticipatorOnNextReel = needStartAnticipatorOnNextReel;
            _nextReelHasAnticipatedIcon = nextReelHasAnticipatedIcon;
            _prevReelWasAnticipated = prevReelWasAnticipated;
        }

        protected override AbstractIntervalAction Build()
        {
            var actions = new List<AbstractIntervalAction>();
            // The delay comes before the stop. When reel actions run in series, each delay is
            // therefore counted from the end of the previous reel's sequence.
            var delayAction = new DelayAction(_stopDelay);
            actions.Add(delayAction);
            var stopAction = new ReelStopAction(_engine, _reelId, _iconsOnReel);
            actions.Add(stopAction);
            if (_needStartAnticipatorOnNextReel)
            {
                // The hide action itself waits for this reel to stop, so old anticipators are
                // cleared before new ones start.
                actions.Add(GetHideAnticipatorsAction());
                var showPracticators = new List<AbstractIntervalAction>();
                
                // The reel index does not depend on i, and it is -1 on the last reel, where the >=
                // 0 check shows nothing. Example: reel 1 of 5 gives index 2, so icon i is shown
                // only if AnticipationReels[i] lists reel 2.
                for (int i = 0; i < _config.AnticipationIcons.Length; i++)
                {
                    int anticipatedReelIndex = GetAnticipatedReelIndex();
                    if (anticipatedReelIndex >= 0 &&
                        _config.AnticipationReels[i].Contains(anticipatedReelIndex))
                    {
                        showPracticators.AddRange(ShowAnticipator(i, anticipatedReelIndex));
                    }
                }
                ParallelInterval actionCol = new ParallelInterval(showPracticators);
                Vector2D newVelocity = new Vector2D(0, _config.AnticipatedSpinSpeed);
                // The acceleration sound is stopped and then played again, so each anticipated
                // reel restarts it.
                actions.Add(new StopSoundAction(_sounds.GetReelAccelerationSound()));
                // Anticipators, the acceleration sound and the speed-up of all later reels to
                // AnticipatedSpinSpeed over AcceleratedDuration start together.
                actions.Add(
                    new ParallelInterval(
                        actionCol,
                        new ParallelInterval(
                            new PlaySoundAction(_sounds.GetReelAccelerationSound()),
                            GetChangeVelocityFromReelAction(_engine, _reelId, newVelocity, _config.AcceleratedDuration)))
                );
            }
            else
            {
                if (_prevReelWasAnticipated)
                {
                    actions.Add(GetHideAnticipatorsAction());
                }
                // A duration of 0 returns later reels to SpinSpeed at once, replacing any speed an
                // earlier anticipated reel set.
                Vector2D newVelocity = new Vector2D(0, _spinConfig.SpinSpeed);
                actions.Add(new StopSoundAction(_sounds.GetReelAccelerationSound()));
                AbstractIntervalAction changeVelocityAction = GetChangeVelocityFromReelAction(_engine, _reelId, newVelocity, 0);
                actions.Add(changeVelocityAction);
            }

            return new SeriesAction(actions);
        }

        protected virtual AbstractIntervalAction GetChangeVelocityFromReelAction(IReelEngine engine, int reelId, Vector2D newVelocity, int duration)
        {
            return new ChangeVelocityFromReelAction(engine, reelId, newVelocity, duration);
        }

        protected virtual IEnumerable<AbstractIntervalAction> ShowAnticipator(int index, int reel)
        {
            var actions = new List<AbstractIntervalAction>();
            var iconId = _config.AnticipationIcons[index];
            // Nothing is shown unless the anticipation icon is among this reel's icons, so the
            // anticipator is tied to an icon that landed here.
            if (!_iconsOnReel.Contains(iconId))
            {
                return actions;
            }
            actions.Add(GetShowAnticipatorAction(index, iconId, reel));
            // The direction-change sound is added only when the next reel also holds an
            // anticipation icon. It then plays at the engine's next direction change event.
            if (_nextReelHasAnticipatedIcon)
            {
                var action = new ReelDirectionChangeSoundAction(_engine, _sounds.GetAnticipatorSound(reel, iconId));
                actions.Add(action);
            }
            return actions;
        }

        protected virtual AbstractIntervalAction GetShowAnticipatorAction(int anticipatorId, int anticipatorIconId, int reel)
        {
            // IndexOf gives the icon's first position on this reel, or -1 if the icon is absent.
            // The base ShowAnticipator checks for presence first, so it never passes -1.
            int iconPosition = _iconsOnReel.ToList().IndexOf(anticipatorIconId);
            return new FuncIntervalAction(() =>
            {
                _anticipatorActivators.Start(reel, iconPosition, anticipatorIconId, anticipatorId);
            }, true);
        }

        protected virtual AbstractIntervalAction GetHideAnticipatorsAction()
        {
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();

            actions.Add(new WaitForReelStop(_engine, _reelId));
            for (int i = 0; i < _config.AnticipationIcons.Length; i++)
            {
                int anticipatedIconId = _config.AnticipationIcons[i];
                // Copied into a local so each lambda captures its own index rather than the shared
                // loop variable.
                int ind = i;
                var action = new FuncIntervalAction(() =>
                {
                    _anticipatorActivators.Stop(_reelId, 0, anticipatedIconId, ind);
                }, true);
                actions.Add(action);
            }

            return new SeriesAction(actions);
        }

        /// <summary>
        /// Returns the next reel when anticipation starts there, -1 on the last reel, and otherwise
        /// this reel. Build calls it only in the anticipation branch.
        /// </summary>
        protected virtual int GetAnticipatedReelIndex()
        {
            if (_needStartAnticipatorOnNextReel)
            {
                if (_reelId < _engine.ReelConfig.ReelCount - 1)
                {
                    return _reelId + 1;
                }

                return -1;
            }

            return _reelId;
        }
    }
}
