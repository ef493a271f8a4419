/*
 * Builds timed action sequences for one slot: a reel-stop plan that lengthens the stop delay,
 * speeds up the remaining reels and animates the anticipated icon once enough of it has landed,
 * and a win-sound plan that plays one sound per animation batch. Spin.AnticipationSpinStop walks
 * the result reels once at build time, adding delay and stop actions to a shared list. Its private
 * helpers insert or append anticipation steps into that same list, so list order is play order.
 * The local counters exist only while the list is built; the returned SequenceInterval is what
 * runs later.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Sounds;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using BaseActionPlans = TelmeRia.Core.BaseGame.ActionPlans;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Icons;
using TelmeRia.Core.AnimationActivators;

namespace TelmeRia.Slot.Slot.Slot108
{
    public static class Slot108ActionPlans
    {
        public static class Spin
        {
            /// <summary>
            /// Returns a zero-duration empty action, with no stop steps at all, when the first
            /// activator is not a composite, the composite wraps no Slot94 icon activator, or no
            /// anticipation icon is configured. Otherwise each reel gets a delay and stop pair.
            /// Anticipation starts once the count of reels holding the icon reaches
            /// MinIconsForWin[0] minus one: with a minimum of 3, reels 0 and 1 both holding it
            /// start anticipation after reel 1 stops.
            /// </summary>
            public static AbstractIntervalAction AnticipationSpinStop(Core.ReelEngine engine, List<List<int>> viewReels, Core.BaseGame.Config.IAnticipationConfig config, Core.BaseGame.Config.ISpinConfig spinConfig, IList<Core.AnimationActivators.IReelAnimationActivator> anticipatorActivators, IReelSoundModel sounds)
            {
                CompositeReelAnimationActivator compositeActivator = anticipatorActivators.FirstOrDefault() as CompositeReelAnimationActivator;
                if (compositeActivator == null)
                {
                    return new EmptyIntervalAction(0.0f);
                }

                var iconActivator = compositeActivator.WrapedActivators.OfType<Slot94.Slot94AnticipateIconActivator>().FirstOrDefault();
                if (iconActivator == null || config.AnticipationIcons.Length == 0)
                {
                    return new EmptyIntervalAction(0.0f);
                }

                int reelIndexCounter = 0;
                int anticipationCount = 0;
                bool endAnticipation = false;
                List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
                Vector2D velocity = new Vector2D(0, config.AnticipatedSpinSpeed);
                // Only the first configured anticipation icon is tracked.
                int anticipatedIcon = config.AnticipationIcons.First();
                var stopReelSound = sounds.GetStopReelSound();
                // Plays the stop-reel sound on every reel direction change; the type argument is
                // inferred from the event's delegate when it is subscribed.
                void OnReelDirectionChange<T>(T i)
                {
                    Shared.Utils.PlaySound(stopReelSound);
                }
                // Subscribing inside an action ties the sound to when the plan starts running
                // rather than when it is built; the final step unsubscribes.
                actions.Add(new FuncIntervalAction(() =>
                {
                    engine.ReelDirectionChange += OnReelDirectionChange;
                }, true));
                for (int reelIndex = 0; reelIndex < viewReels.Count; reelIndex++)
                {
                    // Copied so each closure keeps its own reel index instead of sharing the loop
                    // variable.
                    int closureReel = reelIndex;
                    // Index of this reel's delay, kept so the delay can be swapped for a longer
                    // one below.
                    int delayLocker = actions.Count;
                    actions.Add(ActionPlans.Delay(spinConfig.SpinStopDelay));
                    actions.Add(new FuncIntervalAction(() =>
                    {
                        engine.Stop(closureReel, viewReels[closureReel]);
                    }, true));
                    // Position just after this reel's stop action, where reel anticipation steps
                    // are inserted.
                    int reelStopLocker = actions.Count;
                    // Once anticipation has ended, later reels get only the plain delay and stop.
                    if (!endAnticipation)
                    {
                        reelIndexCounter++;
                        // Checked before this reel is counted: if earlier reels already hold
                        // enough icons, this reel stops after ContinueDurationAnticipating instead
                        // of SpinStopDelay.
                        if (anticipationCount >= config.MinIconsForWin[0] - 1)
                        {
                            actions[delayLocker] = ActionPlans.Delay(config.ContinueDurationAnticipating);
                        }
                        bool contains = viewReels[closureReel].Contains(anticipatedIcon);
                        if (contains)
                        {
                            anticipationCount++;
                        }
                        // Checked again after counting, so the reel that completes the count
                        // starts anticipation for the reels after it; the last reel has no reels
                        // after it, so only its activators are stopped.
                        if (anticipationCount >= config.MinIconsForWin[0] - 1)
                        {
                            if (closureReel < viewReels.Count - 1)
                            {
                                StartReelAnticipation(engine, config, anticipatorActivators, sounds, closureReel, compositeActivator, anticipatedIcon, velocity, actions, reelStopLocker);
                            }
                            else
                            {
                                StartReelAnticipationForLastReel(engine, sounds, actions, closureReel, compositeActivator, anticipatedIcon);
                            }
                        }
                        if (contains)
                        {
                            StartIconAnticipator(engine, viewReels, sounds, actions, closureReel, iconActivator, anticipatedIcon);
                        }
                        // Ends anticipation when an icon on every remaining anticipation reel
                        // still could not reach the minimum. With 5 anticipation reels, a minimum
                        // of 3 and no icon after 3 reels, 5 - 3 + 0 = 2, which is below 3.
                        if (config.AnticipationReels[0].Length - reelIndexCounter + anticipationCount < config.MinIconsForWin[0])
                        {
                            endAnticipation = true;
                            StopAnticipation(sounds, actions, closureReel, compositeActivator, anticipatedIcon);
                        }
                    }
                }
                // After every reel stops, the handler is removed, and the anticipator sound and
                // non-icon activators keyed by the AnticipationReels entry at the last reel
                // position are stopped.
                actions.Add(BaseActionPlans.Spin.WaitForSlotStop(engine));
                actions.Add(new FuncIntervalAction(() =>
                {
                    engine.ReelDirectionChange -= OnReelDirectionChange;
                    sounds.GetAnticipatorSound(config.AnticipationReels[0][engine.ReelConfig.ReelCount - 1], 0)?.Stop();
                    foreach (var anticipatedActivator in compositeActivator.WrapedActivators.Where(compActivator => !(compActivator is Slot94.Slot94AnticipateIconActivator)))
                    {
                        anticipatedActivator.Stop(config.AnticipationReels[0][engine.ReelConfig.ReelCount - 1], 0, anticipatedIcon, -1);
                    }
                }, true));
                // When anticipation ran to the end and the last reel holds the icon, waits for
                // that icon's animation to finish before the acceleration sound is stopped.
                if (!endAnticipation && viewReels.Last().Contains(anticipatedIcon))
                {
                    actions.Add(ActionPlans.Delay(iconActivator.AnimationDuration(engine.ReelConfig.ReelCount - 1, 0, anticipatedIcon, 0)));
                }
                actions.Add(BaseActionPlans.Sounds.Stop(sounds.GetReelAccelerationSound()));
                return new SequenceInterval(actions);
            }

            /// <summary>
            /// Appended after the last reel's stop; unlike the other helpers, it stops every
            /// wrapped activator, including the icon activator.
            /// </summary>
            private static void StartReelAnticipationForLastReel(Core.ReelEngine engine, IReelSoundModel sounds, List<AbstractIntervalAction> actions, int closureReel, CompositeReelAnimationActivator compositeActivator, int anticipatedIcon)
            {
                actions.Add(BaseActionPlans.Spin.WaitForStopReel(engine, closureReel));
                actions.Add(new FuncIntervalAction(() =>
                {
                    foreach (var anticipatedActivator in compositeActivator.WrapedActivators)
                    {
                        anticipatedActivator.Stop(closureReel, 0, anticipatedIcon, anticipatedIcon);
                    }
                    sounds.GetAnticipatorSound(closureReel, 0)?.Stop();
                }, true));
            }

            /// <summary>
            /// Builds a sub-sequence placed at stopActionPos, right after this reel's stop. It
            /// waits for the reel to stop, stops the non-icon activators and sound for it, starts
            /// the first activator on the next reel, plays the acceleration sound, then changes
            /// every later reel's velocity to the anticipated speed over AcceleratedDuration.
            /// </summary>
            private static void StartReelAnticipation(Core.ReelEngine engine, Core.BaseGame.Config.IAnticipationConfig config, IList<Core.AnimationActivators.IReelAnimationActivator> anticipatorActivators, IReelSoundModel sounds, int closureReel, CompositeReelAnimationActivator compositeActivator, int anticipatedIcon, Vector2D velocity, List<AbstractIntervalAction> actions, int stopActionPos)
            {
                List<AbstractIntervalAction> anticipationActions = new List<AbstractIntervalAction>
                {
                    BaseActionPlans.Spin.WaitForStopReel(engine, closureReel),
                    new FuncIntervalAction(() =>
                    {
                        foreach (var anticipatedActivator in compositeActivator.WrapedActivators.Where(compActivator => !(compActivator is Slot94.Slot94AnticipateIconActivator)))
                        {
                            anticipatedActivator.Stop(closureReel, 0, anticipatedIcon, anticipatedIcon);
                        }
                        sounds.GetAnticipatorSound(closureReel, 0)?.Stop();
                    }, true),
                    new FuncIntervalAction(() =>
                    {
                        anticipatorActivators[0].Start(closureReel + 1, 0, anticipatedIcon, anticipatedIcon);
                    }, true),
                    BaseActionPlans.Sounds.Play(sounds.GetReelAccelerationSound()),
                    new FuncIntervalAction(() =>
                        {
                            for (int i = closureReel + 1; i < engine.ReelConfig.ReelCount; i++)
                            {
                                engine.ChangeVelocity(i, velocity, config.AcceleratedDuration);
                            }
                        }, true
                    ),
                };
                actions.Insert(stopActionPos, new SequenceInterval(anticipationActions));
            }

            /// <summary>
            /// Appends a sub-sequence that, once the reel stops, starts the icon animation on the
            /// first row holding the icon and plays that reel's anticipator sound. The caller
            /// invokes it only when the reel holds the icon, so IndexOf finds a row.
            /// </summary>
            private static void StartIconAnticipator(Core.ReelEngine engine, List<List<int>> viewReels, IReelSoundModel sounds, List<AbstractIntervalAction> actions, int closureReel, Slot94.Slot94AnticipateIconActivator iconActivator, int anticipatedIcon)
            {
                // Equals the list length, so the insert appends.
                int anticipatorActionPos = actions.Count;
                List<AbstractIntervalAction> anticipatorActions = new List<AbstractIntervalAction>
                {
                    BaseActionPlans.Spin.WaitForStopReel(engine, closureReel),
                    new FuncIntervalAction(() =>
                    {
                        if (iconActivator != null)
                        {
                            var list = viewReels[closureReel];
                            int animatedIcon = anticipatedIcon;
                            int animatedLine = list.IndexOf(animatedIcon);
                            iconActivator.Start(closureReel, animatedLine, animatedIcon, animatedIcon);
                        }
                        sounds.GetAnticipatorSound(closureReel, 0)?.Play();
                    }, true)
                };
                actions.Insert(anticipatorActionPos, new SequenceInterval(anticipatorActions));
            }

            /// <summary>
            /// Appended right after the reel where anticipation became impossible; stops the
            /// non-icon activators and sound for that reel.
            /// </summary>
            private static void StopAnticipation(IReelSoundModel sounds, List<AbstractIntervalAction> actions, int closureReel, CompositeReelAnimationActivator compositeActivator, int anticipatedIcon)
            {
                actions.Add(new FuncIntervalAction(() =>
                {
                    foreach (var anticipatedActivator in compositeActivator.WrapedActivators.Where(compActivator => !(compActivator is Slot94.Slot94AnticipateIconActivator)))
                    {
                        anticipatedActivator.Stop(closureReel, 0, anticipatedIcon, anticipatedIcon);
                    }
                    sounds.GetAnticipatorSound(closureReel, 0)?.Stop();
                }, true));
            }
        }

        public static class Sounds
        {
            /// <summary>
            /// Builds a sound sequence from animation batches. Batch 0 plays the win sound when it
            /// has lines, and each later batch plays its chosen icon's sound for that batch's
            /// animation time. Returns an empty zero-duration action when nothing was added.
            /// </summary>
            public static AbstractIntervalAction StartLineSound(Core.ReelEngine engine, Core.BaseGame.AnimationLinesData animationData, string animation, float blinkDuration, int blinkIterations, IReelSoundModel sounds, List<IconDescr> wildIcons, IWildEnumerator wildEnumerator, List<List<int>> viewReels, IReelAnimationActivator wildActivator = null)
            {
                List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();
                if (animationData[0].LinesBatch.Count != 0)
                {
                    // A Blink built with a null target is used only to read its duration, the
                    // default length of the win sound.
                    float actionTime = BaseActionPlans.Line.Blink(null, blinkDuration, blinkIterations).DurationInMilliseconds;
                    if (wildActivator != null && animationData[0].Wilds.Count > 0)
                    {
                        // If batch 0 has wilds, the first icon matching a wild icon sets the win
                        // sound length to the wild activator's cycle animation duration instead.
                        Core.BaseGame.IconIndex iconIndex = animationData[0].IconsBatch.FindAll(p => wildIcons.Any(wild => wild.IconIndex == p.DrawableIndex)).FirstOrDefault();
                        if (iconIndex != null)
                        {
                            actionTime = wildActivator.AnimationDuration(iconIndex.Reel, iconIndex.Line, iconIndex.DrawableIndex, WildActivator.CycleAnimation);
                        }
                    }
                    // Stops the start-spin sound before the win sound plays.
                    actions.Add(BaseActionPlans.Sounds.Stop(sounds.GetStartSpinSound()));
                    actions.Add(BaseActionPlans.Sounds.Play(sounds.GetWinSound()));
                    actions.Add(BaseActionPlans.Delay(actionTime));
                    actions.Add(BaseActionPlans.Sounds.Stop(sounds.GetWinSound()));
                }
                // Starts at 1 because batch 0 was handled above.
                for (int i = 1; i < animationData.Count; i++)
                {
                    float wildIconActivatorDuration = 0;
                    int iconPriority = -1;
                    List<IconIndex> iconsBatch = animationData[i].IconsBatch;
                    foreach (var element in iconsBatch)
                    {
                        if (element.IsAnimated)
                        {
                            ControlNode iconNode = engine.IconModel.Icon(element.DrawableIndex, true, element.Reel) as ControlNode;
                            if (iconNode != null && iconNode.Actions.TryGetValue(animation, out AbstractIntervalAction action))
                            {
                                // Keeps the longest duration of the named animation among the
                                // batch's animated icons.
                                float time = ((AbstractIntervalAction)action).DurationInMilliseconds;
                                if (time > wildIconActivatorDuration)
                                {
                                    wildIconActivatorDuration = time;
                                }
                            }
                            if (animationData[i].Wilds.Count > 0 && wildActivator != null)
                            {
                                int wildIconDrawable = -1;
                                // The loop keeps the last wild found in the batch.
                                foreach (var wild in iconsBatch.Where(icon => wildIcons.Any(wild => wild.IconIndex == icon.DrawableIndex)))
                                {
                                    wildIconDrawable = wild.DrawableIndex;
                                }
                                if (wildIconDrawable != -1)
                                {
                                    // The wild enumerator maps the wild drawable to an icon index,
                                    // and the duration becomes that wild's cycle animation time,
                                    // replacing the longest duration found so far.
                                    int wildIconIndex = wildEnumerator.GetIconIndex(wildIconDrawable, element.Reel, viewReels);
                                    wildIconActivatorDuration = wildActivator.AnimationDuration(element.Reel, element.Line, wildIconIndex, WildActivator.CycleAnimation);
                                }
                            }
                            // The first animated non-wild icon chooses the sound.
                            if (iconPriority == -1 && !wildIcons.Any(wildIcon => wildIcon.IconIndex == element.DrawableIndex))
                            {
                                iconPriority = element.DrawableIndex;
                            }
                        }
                    }
                    // Falls back to the first icon in the batch when every animated icon is wild
                    // or none is animated; an empty batch leaves -1.
                    if (iconPriority == -1 && iconsBatch.Any())
                    {
                        iconPriority = iconsBatch.First().DrawableIndex;
                    }
                    var sound = engine.IconModel.GetIconSound(iconPriority);
                    actions.Add(BaseActionPlans.Sounds.Play(sound));
                    actions.Add(BaseActionPlans.Delay(wildIconActivatorDuration));
                    actions.Add(BaseActionPlans.Sounds.Stop(sound));
                }
                if (actions.Count > 0)
                {
                    return new SequenceInterval(actions);
                }
                return new EmptyIntervalAction(0.0f);

            }
        }
    }
}
