/*
 * Builds the timed action sequences that present winning lines on the reels, driving wild icons
 * through a separate activator instead of their normal icon animation. The three
 * Make*SequenceActions overrides each wrap StartLineAnimations between starting and stopping the
 * given wild actions; they differ in sounds and in whether the line animation is repeated.
 * StartLineAnimations walks the batches of AnimationLinesData in order. The first batch draws its
 * lines and starts the cycle animation on its wilds. Each later batch stops wilds that left,
 * starts wilds that arrived, animates its icons, draws and blinks its lines, then stops its icons
 * and clears the lines. The blink is timed to an icon or wild animation duration when one is
 * found.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using static TelmeRia.Core.BaseGame.ActionPlans;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.Icons;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.EnvironmentComponents
{
    class ExpandingWildActionPlanBuilder : BaseActionPlanBuilder
    {
        public ExpandingWildActionPlanBuilder(
            TelmeRia.Core.ReelEngine engine,
            ILineModel lineModel,
            IReelsLinesObject lineRenderer,
            string animationName,
            IList<IReelAnimationActivator> anticipatorActivator,
            IReelAnimationActivator wildActivator,
            IReelAnimationActivator featureActivator,
            List<IconDescr> wildIcons,
            IWildEnumerator wildEnumerator
        ) : base(
                engine,
                lineModel,
                lineRenderer,
                animationName,
                anticipatorActivator,
                wildActivator,
                featureActivator,
                wildIcons,
                wildEnumerator
            )
        { }

        protected override bool ContainsReel(List<TelmeRia.Core.ReelNetAPI.Model.Line> winLines, List<List<int>> viewReels, int reel, List<int> wildIndxes)
        {
            // Reports whether any winning line touches the reel: icon indexes are flattened with
            // the reel as idx % reelCount, so with 5 reels index 12 falls on reel 2.
            return winLines.Any(line => line.IconsIndexes.Select(idx => idx % reelCount).Any(reelIndex => reelIndex == reel));
        }

        protected override List<AbstractIntervalAction> MakeSequenceActions(
            List<List<int>> viewReels,
            List<AbstractIntervalAction> startWilds,
            List<AbstractIntervalAction> stopWilds,
            AnimationLinesData data,
            ISpinConfig config,
            IReelSoundModel sounds,
            int blinkIterations
        )
        {
            // Listed as: wilds start together, the win sound plays, lines animate, wilds stop
            // together, and the win sound is stopped last.
            return new List<AbstractIntervalAction>
            {
                new ParallelInterval(startWilds),
                Sounds.Play(sounds.GetWinSound()),
                StartLineAnimations(
                    Engine,
                    lineRenderer,
                    data,
                    animationName,
                    config.BlinkDuration,
                    blinkIterations,
                    WildIcons,
                    WildEnumerator,
                    viewReels,
                    wildActivator
                ),
                new ParallelInterval(stopWilds),
                Sounds.Stop(sounds.GetWinSound()),
            };
        }

        protected override List<AbstractIntervalAction> MakeCustomSequenceActions(
            List<List<int>> viewReels,
            List<AbstractIntervalAction> startWilds,
            List<AbstractIntervalAction> stopWilds,
            AnimationLinesData data,
            ISpinConfig config,
            IReelSoundModel sounds,
            int blinkIterations
        )
        {
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();

            // The start-spin sound is stopped first; line animations and line sounds then run side
            // by side between wild start and wild stop, and unlike MakeSequenceActions no win
            // sound is played.
            actions.Add(Sounds.Stop(sounds.GetStartSpinSound()));
            actions.Add(new ParallelInterval(startWilds));
            actions.Add(
                new ParallelInterval(
                    new AbstractIntervalAction[]
                    {
                        StartLineAnimations(
                            Engine,
                            lineRenderer,
                            data,
                            animationName,
                            config.BlinkDuration,
                            blinkIterations,
                            WildIcons,
                            WildEnumerator,
                            viewReels,
                            wildActivator
                        ),
                        Sounds.StartLineSound(
                            Engine,
                            data,
                            animationName,
                            config.BlinkDuration,
                            blinkIterations,
                            sounds,
                            WildIcons,
                            WildEnumerator,
                            viewReels,
                            wildActivator
                        )
                    }
                )
            );
            actions.Add(new ParallelInterval(stopWilds));
            return actions;
        }
        
        protected override List<AbstractIntervalAction> MakeRegularLineSequenceActions(
            List<List<int>> viewReels,
            List<AbstractIntervalAction> startWilds,
            List<AbstractIntervalAction> stopWilds,
            AnimationLinesData data,
            ISpinConfig config,
            IReelSoundModel sounds,
            int blinkIterations
        )
        {
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();

            // Wilds start, then lines and line sound run together, with no sound stopped
            // beforehand.
            actions.Add(new ParallelInterval(startWilds));
            actions.Add(
                new ParallelInterval(
                    new AbstractIntervalAction[]
                    {
                        new RepeatInterval(
                            StartLineAnimations(
                                Engine,
                                lineRenderer,
                                data,
                                animationName,
                                config.BlinkDuration,
                                config.BlinkIterations,
                                WildIcons,
                                WildEnumerator,
                                viewReels,
                                wildActivator
                            ),
                            0
                        ),
                        Sounds.StartLineSound(
                            Engine,
                            data,
                            animationName,
                            config.BlinkDuration,
                            blinkIterations,
                            sounds,
                            WildIcons,
                            WildEnumerator,
                            viewReels,
                            wildActivator
                        )
                    }
                )
            );
            actions.Add(new ParallelInterval(stopWilds));
            return actions;
        }

        /// <summary>
        /// Calculates the duration of the animation for several lines
        /// and the duration of the animations on the characters animated on these lines.
        /// On the wilds, not an animation is started, but an activation is started.
        /// </summary>
        /// <param name="engine">Slot engine</param>
        /// <param name="renderer">Line drawing processor</param>
        /// <param name="animationData">Animation data</param>
        /// <param name="animation">Animation name</param>
        /// <param name="blinkDuration">Blink duration</param>
        /// <param name="blinkIterations">Count of blink repeats</param>
        /// <returns>Action</returns>
        protected virtual AbstractIntervalAction StartLineAnimations(
            TelmeRia.Core.ReelEngine engine,
            IReelsLinesObject renderer,
            AnimationLinesData animationData,
            string animation,
            float blinkDuration,
            int blinkIterations,
            List<IconDescr> wildIcons,
            IWildEnumerator wildEnumerator,
            List<List<int>> viewReels,
            IReelAnimationActivator wildActivator = null
        )
        {
            // Duration given to the next blink step; 0 keeps blinkAction at its own length.
            float oldDuration = 0f;
            // One blink action instance is built here and queued for every batch, either directly
            // or wrapped in TimedIntervalAction.
            AbstractIntervalAction blinkAction = Line.Blink(renderer, blinkDuration, blinkIterations);
            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();

            // Batch 0 only starts things: it draws lines and starts wilds but neither stops icons
            // nor clears lines, which the later batches handle.
            if (animationData[0].LinesBatch.Count > 0)
            {
                actions.Add(Line.AddLinesToDraw(renderer, animationData[0].LinesBatch));
                // Wild activation is added only with an activator and at least one wild in the
                // batch; otherwise the first blink keeps its own duration.
                if (wildActivator != null && animationData[0].Wilds.Count > 0)
                {
                    // The first icon of the batch whose drawable is a wild supplies the cycle
                    // duration that times the first blink.
                    IconIndex icon = null;
                    foreach (var icn in animationData[0].IconsBatch)
                    {
                        if (wildIcons.Any(p => p.IconIndex == icn.DrawableIndex))
                        {
                            icon = icn;
                            break;
                        }
                    }
                    if(icon != null)
                    {
                        oldDuration = wildActivator.AnimationDuration(
                            icon.Reel,
                            icon.Line,
                            icon.DrawableIndex,
                            WildActivator.CycleAnimation
                        );
                    }
                    actions.Add(
                        new FuncIntervalAction(
                            () =>
                            {
                                // Runs when the action executes, so it reads animationData and
                                // viewReels at play time. Wilds holds reel numbers here, and every
                                // batch icon on such a reel is started.
                                for (int i = 0; i < animationData[0].Wilds.Count; i++)
                                {
                                    int wild = animationData[0].Wilds[i];
                                    List<IconIndex> matchedIcons = animationData[0].IconsBatch.FindAll(
                                        p => p.Reel == wild
                                    );

                                    foreach (var wildInfo in matchedIcons)
                                    {
                                        // iconCount is how many cells from this row downward
                                        // repeat the same drawable: for column [3,7,7,7], row 1
                                        // and drawable 7, GetRange(1,3) gives [7,7,7] and the
                                        // count is 3; from row 2 it is 2.
                                        int viewReelLen = viewReels[wildInfo.Reel].Count;
                                        int iconCount = viewReels[wildInfo.Reel]
                                            .GetRange(wildInfo.Line, viewReelLen - wildInfo.Line)
                                            .TakeWhile(p => p == wildInfo.DrawableIndex)
                                            .ToList()
                                            .Count;
                                        // The position comes from the start row and the stack
                                        // height, and the index from the enumerator's view of the
                                        // whole set of columns.
                                        int iconPosition = wildEnumerator.GetIconPosition(
                                            wildInfo.Line,
                                            iconCount
                                        );
                                        int iconIndex = wildEnumerator.GetIconIndex(
                                            wildInfo.DrawableIndex,
                                            wildInfo.Reel,
                                            viewReels
                                        );
                                        wildActivator.Start(
                                            wildInfo.Reel,
                                            iconPosition,
                                            iconIndex,
                                            WildActivator.CycleAnimation
                                        );
                                    }
                                }
                            },
                            true
                        )
                    );
                }
                // With a found duration the shared blink runs inside a TimedIntervalAction of that
                // length; otherwise it is queued as is.
                actions.Add(
                    oldDuration > 0f ?
                        new TimedIntervalAction(blinkAction, oldDuration) :
                        blinkAction
                );
            }
            // Each later batch is diffed against the previous one, so wilds present in both keep
            // running and are neither stopped nor restarted.
            for (int i = 1; i < animationData.Count; i++)
            {
                oldDuration = 0f;
                // The set differences rely on IconIndex equality: currentWilds keeps icons leaving
                // at this step and nextWilds icons arriving. Both still hold non-wild icons, which
                // the wildIcons check below filters out.
                HashSet<IconIndex> currentWilds = new HashSet<IconIndex>(animationData[i - 1].IconsBatch);
                HashSet<IconIndex> nextWilds = new HashSet<IconIndex>(animationData[i].IconsBatch);
                currentWilds.ExceptWith(nextWilds);
                nextWilds.ExceptWith(animationData[i - 1].IconsBatch);

                foreach (var wild in currentWilds)
                {
                    var iconIndex = wild.DrawableIndex;
                    if (wildIcons.Any(p => p.IconIndex == iconIndex) && wildActivator != null)
                    {
                        int reel = wild.Reel;
                        int line = wild.Line;
                        int viewReelLen = viewReels[reel].Count;
                        int iconCount = viewReels[reel]
                            .GetRange(line, viewReelLen - line)
                            .TakeWhile(p => p == wild.DrawableIndex)
                            .ToList()
                            .Count;
                        int iconIndexForActivation = wildEnumerator.GetIconIndex(
                            wild.DrawableIndex,
                            reel,
                            viewReels
                        );
                        int iconPosition = wildEnumerator.GetIconPosition(line, iconCount);
                        // upper is the row above, or the same row on row 0, where the -1 sentinel
                        // skips the upward scan.
                        int upper = line > 0 ? line - 1 : line;
                        
                        int currentReelUpperElementDrawableIndex = line != upper ? viewReels[reel][upper] : -1;
                        if (currentReelUpperElementDrawableIndex == wild.DrawableIndex)
                        {
                            // The scan keeps overwriting iconPosition, so it ends with the
                            // smallest row from line up to 0 that holds the same drawable. For
                            // column [7,7,2] and a wild at row 1 the result is GetIconPosition(0,
                            // 1), with the count still measured from row 1.
                            for (int j = line; j >= 0; j--)
                            {
                                if (viewReels[reel][j] == wild.DrawableIndex)
                                {
                                    iconPosition = wildEnumerator.GetIconPosition(j, iconCount);
                                }
                            }
                        }
                        // reel, line and iconPosition are declared inside the loop body, so each
                        // queued lambda keeps its own icon's values, computed now rather than at
                        // play time.
                        actions.Add(
                            new FuncIntervalAction(
                                () => wildActivator.Stop(
                                    reel,
                                    iconPosition,
                                    iconIndexForActivation,
                                    WildActivator.CycleAnimation
                                ),
                                true
                            )
                        );
                    }
                }
                // Arriving wilds get the same position logic as leaving ones, but are started
                // instead of stopped.
                foreach (var wild in nextWilds)
                {
                    var iconIndex = wild.DrawableIndex;
                    if (wildIcons.Any(p => p.IconIndex == iconIndex) && wildActivator != null)
                    {
                        int reel = wild.Reel;
                        int line = wild.Line;
                        int viewReelLen = viewReels[reel].Count;
                        int wildDrawableIndex = wild.DrawableIndex;
                        int iconCount = viewReels[reel]
                            .GetRange(line, viewReelLen - line)
                            .TakeWhile(p => p == wildDrawableIndex)
                            .ToList()
                            .Count;
                        int iconIndexForActivation = wildEnumerator.GetIconIndex(
                            wild.DrawableIndex,
                            reel,
                            viewReels
                        );
                        int iconPosition = wildEnumerator.GetIconPosition(line, iconCount);
                        int upper = line > 0 ? line - 1 : line;
                        
                        int currentReelUpperElementDrawableIndex = line != upper ? viewReels[reel][upper] : -1;
                        if (currentReelUpperElementDrawableIndex == wild.DrawableIndex)
                        {
                            for (int j = line; j >= 0; j--)
                            {
                                if (viewReels[reel][j] == wild.DrawableIndex)
                                {
                                    iconPosition = wildEnumerator.GetIconPosition(j, iconCount);
                                }
                            }
                        }
                        actions.Add(
                            new FuncIntervalAction(
                                () => wildActivator.Start(
                                    reel,
                                    iconPosition,
                                    iconIndexForActivation,
                                    WildActivator.CycleAnimation
                                ),
                                false
                            )
                        );
                    }
                }

                // oldDuration is overwritten per icon, so the last icon that sets it decides the
                // blink length. An animated icon gives its named animation's length in
                // milliseconds, replaced by the first wild's cycle duration when the batch has
                // wilds; a non-animated icon gives the activator's duration for it.
                foreach (var icon in animationData[i].IconsBatch)
                {
                    if (icon.IsAnimated)
                    {
                        oldDuration =
                            engine
                                .IconModel
                                .Icon(icon.DrawableIndex, true, 0)
                                .GetAnimation(animation)
                                .DurationInMilliseconds;

                        // The wild check looks at the whole batch, not this icon, so every
                        // animated icon in a batch with wilds takes the same wild duration.
                        if (animationData[i].Wilds.Count > 0 && wildActivator != null)
                        {
                            IconIndex animatedIcon = animationData[i].IconsBatch
                                .FindAll(
                                    (IconIndex p) =>
                                    {
                                        return wildIcons.Any(wild => wild.IconIndex == p.DrawableIndex);
                                    }
                                )
                                .FirstOrDefault();
                            if (animatedIcon != null)
                            {
                                oldDuration = wildActivator.AnimationDuration(
                                    animatedIcon.Reel,
                                    animatedIcon.Line,
                                    animatedIcon.DrawableIndex,
                                    WildActivator.CycleAnimation
                                );
                            }
                        }
                        // Animated icons play the "repeated" animation, not the animation name
                        // used above for timing.
                        actions.Add(
                            Line.StartAnimationOnIcon(
                                engine,
                                icon.Reel,
                                icon.Line,
                                "repeated"
                            )
                        );
                    }
                    else if (wildActivator != null)
                    {
                        oldDuration = wildActivator.AnimationDuration(
                            icon.Reel,
                            icon.Line,
                            icon.DrawableIndex,
                            WildActivator.CycleAnimation
                        );
                    }
                }
                // This batch's lines are drawn only after its icon animations are queued, followed
                // by the blink timed as above.
                actions.Add(Line.AddLinesToDraw(renderer, animationData[i].LinesBatch));
                actions.Add(
                    oldDuration > 0f ?
                        new TimedIntervalAction(blinkAction, oldDuration) :
                        blinkAction
                );
                // A stop is queued for every batch icon, animated or not, after the blink; the
                // lines are then cleared before the next batch.
                foreach (var icon in animationData[i].IconsBatch)
                {
                    actions.Add(
                        Line.StopAnimationOnIcon(
                            engine,
                            icon.Reel,
                            icon.Line,
                            "repeated"
                        )
                    );
                }
                actions.Add(Line.ClearLines(renderer));
            }
            // The list is empty, for example, when batch 0 has no lines and there are no later
            // batches; a zero-length action is returned instead.
            if (actions.Count > 0)
            {
                return new SequenceInterval(actions);
            }
            else
            {
                return new EmptyIntervalAction(0f);
            }
        }
    }
}
