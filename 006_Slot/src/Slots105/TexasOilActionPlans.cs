/*
 * Builds the reel-stop sequence with anticipation for game 105. While it builds, it walks the
 * reels in order and tracks, for each anticipator, how many of its reels have stopped and how many
 * show its icon. When a reel brings the count to one short of a win, it adds reel acceleration and
 * a sound. Once a win can no longer be reached, it adds steps that stop the anticipators. A
 * stop-sound handler is subscribed at the start of the sequence and removed at its end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Math;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using static TelmeRia.Core.BaseGame.ActionPlans.Spin;
using TelmeRia.Core.BaseGame.Config;
using static TelmeRia.Core.BaseGame.ActionPlans.Sounds;
using TelmeRia.Core.Sounds;
using static TelmeRia.Core.BaseGame.ActionPlans;

namespace TelmeRia.Slot.Slot.Slot105
{
    static class TexasOilActionPlans
    {
        /// <summary>
        /// Returns one SequenceInterval. The counters are only updated while the list is built, and
        /// the lambdas read them later when they run.
        /// </summary>
        public static AbstractIntervalAction AnticipationSpinStop(
            ReelEngine engine,
            List<List<int>> viewReels,
            IAnticipationConfig config,
            ISpinConfig spinConfig,
            IList<IReelAnimationActivator> anticipatorActivators,
            IReelSoundModel sounds)
        {
            // Per anticipator, the number of its reels seen so far.
            var anticipationIconCounts = new int[config.AnticipationIcons.Length];
            // Per anticipator, how many of those reels show its icon or an additional icon.
            var anticipationStartedIconCounts = new int[config.AnticipationIcons.Length];
            // Set once an anticipator can no longer win, so later reels skip it.
            var alreadyProcessedAnticipations = new bool[config.AnticipationIcons.Length];

            // Set when any reel gets the longer anticipating delay. Because the lazy step reads it
            // at run time, it reflects the whole build.
            bool lockReelAccelerationSound = false;

            var actions = new List<AbstractIntervalAction>();

            var velocity = new Vector2D(0, config.AnticipatedSpinSpeed);
            // Restarts the stop sound on every reel direction change. The reel number argument is
            // ignored.
            Action<int> playstop = obj =>
            {
                var reelStopSound = sounds.GetStopReelSound();
                if (!ReferenceEquals(null, reelStopSound))
                {
                    reelStopSound.Stop();
                    reelStopSound.Play();
                }
            };
            // Subscribing inside an action ties the handler to the sequence run, not to this
            // method call.
            actions.Add(new FuncIntervalAction(() =>
            {
                engine.ReelDirectionChange += playstop;
            }));
            for (int i = 0; i < viewReels.Count; ++i)
            {
                // A per-iteration copy, so each lambda keeps its own reel.
                int closureReel = i;
                // Stays 0, so only MinIconsForWin[0] is used.
                int winIndexAction = 0;

                // The delay position is kept so it can be replaced by ContinueDurationAnticipating
                // for this reel.
                int delayIndex = actions.Count;
                actions.Add(Delay(spinConfig.SpinStopDelay));
                actions.Add(new FuncIntervalAction(
                    () => engine.Stop(closureReel, viewReels[closureReel]),
                    shouldAutoRemove: true));
                // Insert point right after this reel's stop action.
                var index = actions.Count;
                for (int anticipatorNum = 0; anticipatorNum < config.AnticipationIcons.Length; anticipatorNum++)
                {
                    if (!alreadyProcessedAnticipations[anticipatorNum] &&
                        Array.IndexOf(config.AnticipationReels[anticipatorNum], closureReel) != -1)
                    {
                        anticipationIconCounts[anticipatorNum]++;
                        int closureAnticipator = anticipatorNum;
                        // Uses counts from earlier reels only. For example, with a minimum of 3,
                        // two earlier hits give 2 >= 2, so this reel waits the longer delay.
                        if (anticipationStartedIconCounts[closureAnticipator] >= config.MinIconsForWin[winIndexAction] - 1)
                        {
                            actions[delayIndex] = Delay(config.ContinueDurationAnticipating);
                            lockReelAccelerationSound = true;
                        }

                        // An optional per-anticipator icon set that also counts as a hit.
                        var isAdditionalAnticipationIcon = config.AdditionalAnticipationIcons != null &&
                            config.AdditionalAnticipationIcons.Count() > anticipatorNum &&
                            viewReels[closureReel].Any(x => config.AdditionalAnticipationIcons[anticipatorNum].Contains(x));
                        if (viewReels[closureReel].Contains(config.AnticipationIcons[anticipatorNum]) || isAdditionalAnticipationIcon)
                        {
                            anticipationStartedIconCounts[closureAnticipator]++;
                            // Reaching exactly minimum − 1 fires acceleration once. With a minimum
                            // of 3, this happens on the second hit.
                            if (anticipationStartedIconCounts[closureAnticipator]
                                == config.MinIconsForWin[winIndexAction] - 1)
                            {
                                // Inserted ahead of the steps other anticipators added for this
                                // reel. It waits for the stop, plays the acceleration sound and
                                // speeds up every later reel.
                                actions.Insert(index,
                                    new SequenceInterval(
                                        WaitForStopReel(engine, closureReel),
                                        Play(sounds.GetReelAccelerationSound()),
                                        new FuncIntervalAction(() =>
                                        {
                                            for (int reel = closureReel + 1; reel < engine.ReelConfig.ReelCount; ++reel)
                                            {
                                                engine.ChangeVelocity(reel, velocity, config.AcceleratedDuration);
                                            }
                                        })));
                            }
                            else
                            {
                                actions.Add(WaitForStopReel(engine, closureReel));
                            }

                            // Added after the wait, so the anticipator starts on this reel only
                            // once the reel has stopped.
                            actions.Add(new FuncIntervalAction(() =>
                            {
                                anticipatorActivators[closureAnticipator].Start(closureReel,
                                                                      closureAnticipator,
                                                                      config.AnticipationIcons[closureAnticipator], config.AnticipationIcons[closureAnticipator]);

                                var anticipatorSound =
                                    sounds.GetAnticipatorSound(closureReel, closureAnticipator);
                                if (!ReferenceEquals(null, anticipatorSound))
                                {
                                    anticipatorSound.Play();
                                }
                            }));
                        }
                        else if (config.AnticipationReels[anticipatorNum].Length - anticipationIconCounts[anticipatorNum]
                            + anticipationStartedIconCounts[closureAnticipator] < config.MinIconsForWin[winIndexAction])
                        {
                            // Stop steps are added only if this anticipator had started. With no
                            // hits, it is only marked as done.
                            if (anticipationStartedIconCounts[closureAnticipator] != 0)
                            {
                                actions.Add(WaitForStopReel(engine, closureReel));
                                // LazyAction picks the step at run time, so the acceleration sound
                                // keeps playing if any reel set the lock.
                                actions.Add(new LazyAction(() => lockReelAccelerationSound
                                        ? new EmptyIntervalAction(0)
                                        : Stop(sounds.GetReelAccelerationSound())));
                                bool isLose = anticipationStartedIconCounts[anticipatorNum]
                                    < config.MinIconsForWin[winIndexAction];
                                actions.Add(new FuncIntervalAction(() =>
                                {
                                    // Goes over every reel of this anticipator, stopping its
                                    // activator and sound.
                                    for (int j = 0; j < config.AnticipationReels[closureAnticipator].Length; ++j)
                                    {
                                        if (isLose)
                                        {
                                            anticipatorActivators[closureAnticipator].Stop(
                                                config.AnticipationReels[closureAnticipator][j],
                                                closureAnticipator,
                                                config.AnticipationIcons[closureAnticipator],
                                                closureAnticipator);
                                        }
                                        var anticipatorSound =
                                            sounds.GetAnticipatorSound(config.AnticipationReels[closureAnticipator][j], closureAnticipator);
                                        if (!ReferenceEquals(null, anticipatorSound))
                                        {
                                            anticipatorSound.Stop();
                                        }
                                    }
                                }));
                            }

                            alreadyProcessedAnticipations[anticipatorNum] = true;
                        }
                    }
                }
            }

            // After all reels have stopped, the acceleration sound is stopped and the handler
            // added at the start is removed.
            actions.Add(WaitForSlotStop(engine));
            actions.Add(Stop(sounds.GetReelAccelerationSound()));
            actions.Add(new FuncIntervalAction(() =>
            {
                engine.ReelDirectionChange -= playstop;
            }));

            return new SequenceInterval(actions);
        }
    }
}
