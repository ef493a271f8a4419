/*
 * Builds every plan of a spin for one ReelEngine: the reels starting at staggered times, the reels
 * stopping on the view reels with optional anticipation, and the win presentation. A stop plan
 * runs two things side by side: one sequence that slows or speeds and stops the reels in order,
 * and one wait-and-sound sequence per reel that plays each reel's stop sound as it lands. Win
 * plans turn the win lines into AnimationLinesData steps and gather wild start and stop actions
 * from the view reels. They pass both to MakeLinesSequence, which plays ActionPlans' line
 * animations and sounds between the wild starts and stops. Nearly every stage is virtual, so a
 * game can replace just one stage.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Icons;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;

namespace TelmeRia.Core.BaseGame
{
    /// <summary>
    /// The action plans of a slot with one reel engine: the reels start one after the other, stop on the view reels (slowed
    /// down for the anticipation where enough anticipated icons have landed), and the win lines are shown all at once, then
    /// line by line, with their icons animated and their wilds activated.
    /// A win line's LineIndex is its pay line + 1; LineIndex 0 holds scatter (or bonus) icons. Icon positions count line by
    /// line: position = line * reelCount + reel.
    /// </summary>
    public class BaseActionPlanBuilder : AbstractActionPlanBuilder
    {
        /// <summary>
        /// Kept as the concrete ReelEngine; passed to ActionPlans.Spin, this lets WaitForReelsStop
        /// use its SpinningReels fallback.
        /// </summary>
        protected readonly ReelEngine Engine;
        protected readonly ILineModel lineModel;
        protected readonly IReelsLinesObject lineRenderer;
        protected readonly string animationName;
        /// <summary>
        /// Indexed by the anticipated icon's position in AnticipationIcons, clamped to the last
        /// entry in BuildStopPlan.
        /// </summary>
        protected readonly IList<IReelAnimationActivator> anticipatorActivator;
        protected readonly IReelAnimationActivator wildActivator;
        protected readonly IReelAnimationActivator featureActivator;
        /// <summary>
        /// Compared with the ids in the view reels to find wild runs.
        /// </summary>
        protected readonly List<IconDescr> WildIcons;
        protected readonly IWildEnumerator WildEnumerator;
        protected readonly Monosyne.Graphics.Primitives.PolylineExcluder lineExcluder = new Monosyne.Graphics.Primitives.PolylineExcluder();

        /// <summary>
        /// A null activator list or null wild list becomes an empty list, so later loops need no
        /// null checks.
        /// </summary>
        public BaseActionPlanBuilder(ReelEngine engine, ILineModel lineModel, IReelsLinesObject lineRenderer, string animationName,
            IList<IReelAnimationActivator> anticipatorActivator, IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator,
            List<IconDescr> wildIcons, IWildEnumerator wildEnumerator)
        {
            Engine = engine;
            this.lineModel = lineModel;
            this.lineRenderer = lineRenderer;
            this.animationName = animationName;
            this.anticipatorActivator = anticipatorActivator ?? new List<IReelAnimationActivator>();
            this.wildActivator = wildActivator;
            this.featureActivator = featureActivator;
            WildIcons = wildIcons ?? new List<IconDescr>();
            WildEnumerator = wildEnumerator;
        }

        /// <summary>
        /// Used to turn a win line's flat icon position into reel and line: reel = position %
        /// reelCount, line = position / reelCount.
        /// </summary>
        protected int reelCount => Engine.ReelConfig.ReelCount;

        #region Spin

        public override AbstractIntervalAction BuildStartSpinPlan(ISpinConfig config, IReelSoundModel sounds, IAnticipationConfig anticipatorConfig)
        {
            var starts = new List<AbstractIntervalAction>();
            for (var reel = 0; reel < reelCount; reel++)
            {
                // A copy is needed because a for loop's variable is shared by every lambda that
                // captures it; without the copy, each start would see the final value.
                var closureReel = reel;
                // Each reel waits reel * SpinStartDelay before starting. Example: a delay of 100
                // with 5 reels starts them at 0, 100, 200, 300 and 400 ms.
                starts.Add(new SequenceInterval(
                    ActionPlans.Delay(closureReel * config.SpinStartDelay),
                    new FuncIntervalAction(() => Engine.Start(closureReel, GetVelocity(config, closureReel, config.SpinSpeed), config.AccelerationDuration), true)));
            }

            // Old lines are cleared and the spin sound loops before the reel starts run side by
            // side.
            return new SequenceInterval(
                ActionPlans.Line.ClearLines(lineRenderer),
                ActionPlans.Sounds.PlayLooping(sounds.GetStartSpinSound()),
                new ParallelInterval(starts));
        }

        public override AbstractIntervalAction BuildStopRegularSpinPlan(List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            return BuildStopPlan(viewReels, null, config, sounds);
        }

        public override AbstractIntervalAction BuildStopAnticipatedSpinPlan(List<List<int>> viewReels, IAnticipationConfig config, ISpinConfig spinConfig, IReelSoundModel sounds)
        {
            return BuildStopPlan(viewReels, config, spinConfig, sounds);
        }

        public override AbstractIntervalAction CheckAnticipationsBehavior(List<List<int>> viewReels, IAnticipationConfig anticipationConfig, ISpinConfig spinConfig, IReelSoundModel sounds)
        {
            // The anticipated plan is used only when anticipation is enabled, a config is given
            // and at least one reel is anticipated.
            if (spinConfig.UseAnticipation && anticipationConfig != null && GetAnticipatedReels(viewReels, anticipationConfig).Any(icon => icon >= 0))
            {
                return BuildStopAnticipatedSpinPlan(viewReels, anticipationConfig, spinConfig, sounds);
            }

            return BuildStopRegularSpinPlan(viewReels, spinConfig, sounds);
        }

        /// <summary>
        /// Stops the reels one after the other on the view reels, each with its stop sound. A reel that is anticipated (see
        /// GetAnticipatedReels) is sped up with its anticipator running, and stopped after the anticipation's longer delay.
        /// </summary>
        protected virtual AbstractIntervalAction BuildStopPlan(List<List<int>> viewReels, IAnticipationConfig anticipation, ISpinConfig config, IReelSoundModel sounds)
        {
            // Without an anticipation config, every reel is marked -1, meaning not anticipated.
            var anticipated = anticipation == null ? Enumerable.Repeat(-1, viewReels.Count).ToArray() : GetAnticipatedReels(viewReels, anticipation);
            var stops = new List<AbstractIntervalAction>();
            var stopSounds = new List<AbstractIntervalAction>();
            // Bounded by both the view reels and the engine's reel count.
            for (var reel = 0; reel < viewReels.Count && reel < reelCount; reel++)
            {
                var closureReel = reel;
                var anticipatedIcon = anticipated[reel];
                // An anticipated icon beyond the activator list uses the last activator. Example:
                // 2 activators and icon index 3 use activator 1. With no activators it is null,
                // and the ?. calls skip it.
                var activator = anticipatedIcon >= 0 && anticipatorActivator.Count > 0
                    ? anticipatorActivator[System.Math.Min(anticipatedIcon, anticipatorActivator.Count - 1)]
                    : null;

                if (anticipatedIcon >= 0)
                {
                    // For an anticipated reel, its anticipator and sound start and the reel
                    // changes to the anticipated speed before the long delay.
                    stops.Add(new FuncIntervalAction(() =>
                    {
                        activator?.Start(closureReel, 0, anticipation.AnticipationIcons[anticipatedIcon], anticipatedIcon);
                        sounds.GetAnticipatorSound(closureReel, anticipatedIcon)?.Play();
                        Engine.ChangeVelocity(closureReel, GetVelocity(config, closureReel, anticipation.AnticipatedSpinSpeed), anticipation.AcceleratedDuration);
                    }, true));
                    stops.Add(ActionPlans.Sounds.Play(sounds.GetReelAccelerationSound()));
                    // ContinueDurationAnticipating replaces SpinStopDelay for this reel.
                    stops.Add(ActionPlans.Delay(anticipation.ContinueDurationAnticipating));
                }
                else
                {
                    stops.Add(ActionPlans.Delay(config.SpinStopDelay));
                }

                // stops is one sequence, so each reel's delay starts after the previous reel's
                // stop command and the reels stop in order.
                stops.Add(new FuncIntervalAction(() => Engine.Stop(closureReel, viewReels[closureReel]), true));

                // Each reel waits for its own stop. The stop sound is stopped first so that it
                // restarts when reels land close together.
                var onStop = new List<AbstractIntervalAction>
                {
                    ActionPlans.Spin.WaitForStopReel(Engine, closureReel),
                    ActionPlans.Sounds.Stop(sounds.GetStopReelSound()),
                    ActionPlans.Sounds.Play(sounds.GetStopReelSound())
                };
                // The anticipation effects end when the reel has landed, not when its stop command
                // was given.
                if (anticipatedIcon >= 0)
                {
                    onStop.Add(new FuncIntervalAction(() =>
                    {
                        activator?.Stop(closureReel, 0, anticipation.AnticipationIcons[anticipatedIcon], anticipatedIcon);
                        sounds.GetAnticipatorSound(closureReel, anticipatedIcon)?.Stop();
                    }, true));
                    onStop.Add(ActionPlans.Sounds.Stop(sounds.GetReelAccelerationSound()));
                }
                stopSounds.Add(new SequenceInterval(onStop));
            }

            // The stop commands and the per-reel sound sequences run together. The plan then waits
            // until every reel has stopped before it ends the spin sound.
            return new SequenceInterval(
                new ParallelInterval(new SequenceInterval(stops), new ParallelInterval(stopSounds)),
                ActionPlans.Spin.WaitForSlotStop(Engine),
                ActionPlans.Sounds.FadeStop(sounds.GetStartSpinSound()));
        }

        /// <summary>
        /// For each reel, the anticipated icon (its index in AnticipationIcons) that reel waits for, or -1: a reel among the
        /// icon's anticipation reels is anticipated once the reels of those before it hold MinIconsForWin - 1 of the icon.
        /// </summary>
        protected virtual int[] GetAnticipatedReels(List<List<int>> viewReels, IAnticipationConfig config)
        {
            // Holds -1 for each reel that is not anticipated. A reel keeps the first icon that
            // claims it, so icons earlier in AnticipationIcons take precedence.
            var result = Enumerable.Repeat(-1, viewReels.Count).ToArray();
            for (var icon = 0; icon < config.AnticipationIcons.Length; icon++)
            {
                var reels = icon < config.AnticipationReels.Length ? config.AnticipationReels[icon] : null;
                // An icon with no reel list or no MinIconsForWin entry is ignored.
                if (reels == null || icon >= config.MinIconsForWin.Length) continue;

                var iconId = config.AnticipationIcons[icon];
                var landed = 0;
                // Reels outside the view are dropped and the rest are taken left to right, since
                // the count depends on the reels before.
                foreach (var reel in reels.Where(reel => reel >= 0 && reel < viewReels.Count).OrderBy(reel => reel))
                {
                    // The check comes before the count, so a reel's own icon does not count toward
                    // itself. Example: reels {0,2,4} with MinIconsForWin 3 and the icon on reels 0
                    // and 2 leave landed at 2 when reel 4 is reached, so reel 4 is anticipated.
                    if (landed >= config.MinIconsForWin[icon] - 1 && result[reel] < 0)
                    {
                        result[reel] = icon;
                    }

                    // A reel adds at most one, however many copies it holds. Additional icons for
                    // the same entry count as the icon.
                    if (viewReels[reel].Contains(iconId) || (config.AdditionalAnticipationIcons != null && icon < config.AdditionalAnticipationIcons.Length &&
                                                           config.AdditionalAnticipationIcons[icon].Any(viewReels[reel].Contains)))
                    {
                        landed++;
                    }
                }
            }

            return result;
        }

        protected virtual Vector2D GetVelocity(ISpinConfig config, int reel, float speed)
        {
            // A missing or zero direction counts as 1. Example: Directions [1,-1] with speed 20 on
            // reel 1 give (0, -20).
            var direction = config.Directions != null && reel < config.Directions.Length && config.Directions[reel] != 0 ? config.Directions[reel] : 1;
            return new Vector2D(0, speed * direction);
        }

        #endregion

        #region Win lines

        public override AbstractIntervalAction BuildRegularLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            // With no win lines, the plan is just the no-win pause.
            if (!CheckWinLinesEnabled(winLines, viewReels))
            {
                return ActionPlans.Delay(config.NoWinDelay);
            }

            // Line by line: the all-lines step first, then one step per win line.
            var data = MakeLinesData(winLines, viewReels, true);
            var startWilds = new List<AbstractIntervalAction>();
            var stopWilds = new List<AbstractIntervalAction>();
            // The wilds are tied to the all-lines step. Its IconsBatch, otherwise empty, holds
            // only the wild icons added here.
            BuildWildAnimations(viewReels, winLines, data, startWilds, stopWilds, data[0]);
            return new SequenceInterval(MakeRegularLineSequenceActions(viewReels, startWilds, stopWilds, data, config, sounds, config.BlinkIterations));
        }

        public override AbstractIntervalAction BuildAutoSpinsLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            return BuildAllLinesAnimation(winLines, viewReels, config, sounds);
        }

        public override AbstractIntervalAction BuildFreeSpinsLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            return BuildAllLinesAnimation(winLines, viewReels, config, sounds);
        }

        public override AbstractIntervalAction BuildScatterLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds)
        {
            return BuildFeatureLineAnimation(winLines, viewReels, config, sounds);
        }

        public override AbstractIntervalAction BuildBonusLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds)
        {
            return BuildFeatureLineAnimation(winLines, viewReels, config, sounds);
        }

        /// <summary>Every win line at once (auto spins and free spins go on without showing the lines one by one).</summary>
        protected virtual AbstractIntervalAction BuildAllLinesAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            if (!CheckWinLinesEnabled(winLines, viewReels))
            {
                return ActionPlans.Delay(config.NoWinDelay);
            }

            // Only the all-lines step is made, so StartLineAnimations never enters its per-step
            // loop.
            var data = MakeLinesData(winLines, viewReels, false);
            var startWilds = new List<AbstractIntervalAction>();
            var stopWilds = new List<AbstractIntervalAction>();
            BuildWildAnimations(viewReels, winLines, data, startWilds, stopWilds, data[0]);
            return new SequenceInterval(MakeSequenceActions(viewReels, startWilds, stopWilds, data, config, sounds, config.BlinkIterations));
        }

        /// <summary>The pay lines at once with their wilds, then the scatter (or bonus) icons framed and animated.</summary>
        protected virtual AbstractIntervalAction BuildFeatureLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds)
        {
            var data = new AnimationLinesData();
            var dataItem = new AnimationLinesDataItem();
            // Only pay lines go in the first step; LineIndex 0 entries are scatter or bonus icons.
            foreach (var winLine in winLines.Where(line => line.LineIndex != 0))
            {
                dataItem.LinesBatch.Add(lineModel.GetLine(winLine.LineIndex - 1));
            }
            data.Add(dataItem);

            var startWilds = new List<AbstractIntervalAction>();
            var stopWilds = new List<AbstractIntervalAction>();
            BuildWildAnimations(viewReels, winLines, data, startWilds, stopWilds, dataItem);

            var featureItem = new AnimationLinesDataItem();
            foreach (var iconIndex in winLines.Where(line => line.LineIndex == 0).SelectMany(line => line.IconsIndexes).Distinct())
            {
                var reel = iconIndex % reelCount;
                var line = iconIndex / reelCount;
                featureItem.LinesBatch.Add(new ColoringLine(Color.Yellow, lineModel.GetSymbolBoundLine(iconIndex).Line));
                featureItem.IconsBatch.Add(new IconIndex(reel, line, GetDrawableId(viewReels[reel][line]), true));
            }
            data.Add(featureItem);

            return new SequenceInterval(MakeCustomSequenceActions(viewReels, startWilds, stopWilds, data, config, sounds, config.BlinkIterations));
        }

        /// <summary>The first step with every line; then, when lineByLine, a step per win line.</summary>
        protected virtual AnimationLinesData MakeLinesData(List<Line> winLines, List<List<int>> viewReels, bool lineByLine)
        {
            var data = new AnimationLinesData();
            var allLines = new AnimationLinesDataItem();
            // Pay lines are drawn whole. A scatter entry adds a yellow frame around each of its
            // icons.
            foreach (var winLine in winLines)
            {
                if (winLine.LineIndex != 0)
                {
                    // LineIndex is one more than the pay line's index in the line model.
                    allLines.LinesBatch.Add(lineModel.GetLine(winLine.LineIndex - 1));
                }
                else
                {
                    allLines.LinesBatch.AddRange(winLine.IconsIndexes.Select(icon => new ColoringLine(Color.Yellow, lineModel.GetSymbolBoundLine(icon).Line)));
                }
            }
            data.Add(allLines);

            if (lineByLine)
            {
                foreach (var winLine in winLines)
                {
                    // One step per win line, in the order of winLines.
                    data.Add(winLine.LineIndex != 0 ? MakeExcludedLineDataItem(winLine, viewReels) : MakeScatterDataItem(winLine, viewReels));
                }
            }

            return data;
        }

        /// <summary>One win line: its icons animated (a wild as tall as the reel is activated instead), framed in the line's colour, and the line.</summary>
        protected virtual AnimationLinesDataItem MakeExcludedLineDataItem(Line winLine, List<List<int>> viewReels, int wildIconIndex = -1)
        {
            var dataItem = new AnimationLinesDataItem();
            var line = lineModel.GetLine(winLine.LineIndex - 1);
            foreach (var icon in winLine.IconsIndexes)
            {
                var reel = icon % reelCount;
                var position = icon / reelCount;
                var iconIndex = GetDrawableId(viewReels[reel][position]);
                // The calls here leave wildIconIndex at -1. A wild also needs an enumerator whose
                // WildSize equals the reel's height; such a wild is not animated.
                var isWild = iconIndex == wildIconIndex && WildEnumerator != null && WildEnumerator.WildSize == viewReels[reel].Count;
                dataItem.IconsBatch.Add(new IconIndex(reel, position, iconIndex, !isWild));
                // Each icon gets a frame in the line's colour, and the line itself is added after
                // all the frames.
                dataItem.LinesBatch.Add(new ColoringLine(line.Color, lineModel.GetSymbolBoundLine(icon).Line));
            }

            dataItem.LinesBatch.Add(line);
            return dataItem;
        }

        /// <summary>The frame of a win line's icon and its points (taken out of the line): the whole reel's for a wild as tall as the reel, else the symbol's.</summary>
        protected virtual System.Tuple<ColoringLine, Monosyne.Polyline.PolylinePoints> GetBoundParams(bool isWild, int reel, int icon, int iconId) =>
            isWild
                ? System.Tuple.Create(lineModel.GetReelBoundLine(reel, iconId), lineModel.GetReelBoundLineData(reel, iconId))
                : System.Tuple.Create(lineModel.GetSymbolBoundLine(icon), lineModel.GetSymbolBoundLineData(icon));

        /// <summary>
        /// Each scatter icon is animated and framed in yellow; no line is drawn.
        /// </summary>
        protected virtual AnimationLinesDataItem MakeScatterDataItem(Line winLine, List<List<int>> viewReels)
        {
            var dataItem = new AnimationLinesDataItem();
            foreach (var icon in winLine.IconsIndexes)
            {
                var reel = icon % reelCount;
                var position = icon / reelCount;
                dataItem.IconsBatch.Add(new IconIndex(reel, position, GetDrawableId(viewReels[reel][position]), true));
                dataItem.LinesBatch.Add(new ColoringLine(Color.Yellow, lineModel.GetSymbolBoundLine(icon).Line));
            }

            return dataItem;
        }

        /// <summary>Finds the wilds that stand on a win line and adds their activation (see InsertWildAnimations).</summary>
        protected virtual void BuildWildAnimations(List<List<int>> viewReels, List<Line> winLines, AnimationLinesData data,
            List<AbstractIntervalAction> startWilds, List<AbstractIntervalAction> stopWilds, AnimationLinesDataItem dataItem)
        {
            // Without both an activator and an enumerator, no wild is activated.
            if (wildActivator == null || WildEnumerator == null)
            {
                return;
            }

            for (var reel = 0; reel < viewReels.Count; reel++)
            {
                foreach (var wildIcon in WildIcons)
                {
                    var reelIcons = viewReels[reel];
                    for (var line = 0; line < reelIcons.Count; line++)
                    {
                        // Only the top of each run of one wild id is handled, so a stacked wild is
                        // treated once.
                        if (reelIcons[line] != wildIcon.IconIndex || (line > 0 && reelIcons[line - 1] == wildIcon.IconIndex))
                        {
                            continue;
                        }

                        var wildCount = reelIcons.Skip(line).TakeWhile(icon => icon == wildIcon.IconIndex).Count();
                        var range = Enumerable.Range(line, wildCount).ToList();
                        // A wild run that no win line passes over stays inactive.
                        if (!ContainsReel(winLines, viewReels, reel, range))
                        {
                            continue;
                        }

                        var wildPosition = WildEnumerator.GetIconPosition(line, wildCount);
                        var wildIndex = WildEnumerator.GetIconIndex(wildIcon.IconIndex, reel, viewReels);
                        // The reel is added once per run, so a reel with two separate runs appears
                        // twice.
                        dataItem.Wilds.Add(reel);
                        InsertWildAnimations(viewReels, startWilds, stopWilds, dataItem, reel, wildPosition, wildIndex, line);
                    }
                }
            }
        }

        /// <summary>Starts the wild's activation before the lines (waiting for its animation) and stops it after them.</summary>
        protected virtual void InsertWildAnimations(List<List<int>> viewReels, List<AbstractIntervalAction> startWilds, List<AbstractIntervalAction> stopWilds,
            AnimationLinesDataItem item, int closureReel, int wildPosition, int wildIndex, int lineIndex)
        {
            // The wild starts, the plan waits its animation length (measured when the plan is
            // built), then the additional-wild hook runs.
            startWilds.Add(new SequenceInterval(
                new FuncIntervalAction(() => wildActivator.Start(closureReel, wildPosition, wildIndex, lineIndex), true),
                ActionPlans.Delay(wildActivator.AnimationDuration(closureReel, wildPosition, wildIndex, lineIndex)),
                new FuncIntervalAction(() => StartAdditionalWildAnimation(viewReels), true)));
            // The stop is kept apart, so it can run after the lines have finished.
            stopWilds.Add(new FuncIntervalAction(() => wildActivator.Stop(closureReel, wildPosition, wildIndex, lineIndex), true));
            // The wild is recorded at the top line of its run and marked animated.
            item.IconsBatch.Add(new IconIndex(closureReel, lineIndex, GetDrawableId(viewReels[closureReel][lineIndex]), true));
        }

        /// <summary>Whether a win line passes over that reel at one of those lines.</summary>
        protected virtual bool ContainsReel(List<Line> winLines, List<List<int>> viewReels, int reel, List<int> wildIndxes)
        {
            // Decodes each flat position into reel and line and matches both.
            return winLines.Any(line => line.IconsIndexes.Any(icon => icon % reelCount == reel && wildIndxes.Contains(icon / reelCount)));
        }

        protected virtual bool CheckWinLinesEnabled(List<Line> winLines, List<List<int>> viewReels)
        {
            // Null or empty counts as no win.
            return winLines != null && winLines.Count > 0;
        }

        /// <summary>
        /// Empty here; it runs after each wild's start wait.
        /// </summary>
        protected virtual void StartAdditionalWildAnimation(List<List<int>> viewReels)
        {
        }

        /// <summary>The icon drawn for an icon id of the response.</summary>
        protected virtual int GetDrawableId(int iconId) => iconId;

        /// <summary>
        /// Auto and free spins, the regular plan and feature plans each have their own override
        /// point. All three give the same sequence here.
        /// </summary>
        protected virtual List<AbstractIntervalAction> MakeSequenceActions(List<List<int>> viewReels, List<AbstractIntervalAction> startWilds,
            List<AbstractIntervalAction> stopWilds, AnimationLinesData data, ISpinConfig config, IReelSoundModel sounds, int blinkIterations)
        {
            return MakeLinesSequence(viewReels, startWilds, stopWilds, data, config, sounds, blinkIterations);
        }

        protected virtual List<AbstractIntervalAction> MakeRegularLineSequenceActions(List<List<int>> viewReels, List<AbstractIntervalAction> startWilds,
            List<AbstractIntervalAction> stopWilds, AnimationLinesData data, ISpinConfig config, IReelSoundModel sounds, int blinkIterations)
        {
            return MakeLinesSequence(viewReels, startWilds, stopWilds, data, config, sounds, blinkIterations);
        }

        protected virtual List<AbstractIntervalAction> MakeCustomSequenceActions(List<List<int>> viewReels, List<AbstractIntervalAction> startWilds,
            List<AbstractIntervalAction> stopWilds, AnimationLinesData data, ISpinConfig config, IReelSoundModel sounds, int blinkIterations)
        {
            return MakeLinesSequence(viewReels, startWilds, stopWilds, data, config, sounds, blinkIterations);
        }

        /// <summary>The spin sound stops, the wilds activate, the lines play with their sounds, the wilds go back.</summary>
        private List<AbstractIntervalAction> MakeLinesSequence(List<List<int>> viewReels, List<AbstractIntervalAction> startWilds,
            List<AbstractIntervalAction> stopWilds, AnimationLinesData data, ISpinConfig config, IReelSoundModel sounds, int blinkIterations)
        {
            // The spin sound stops, every wild starts and waits together, the lines and their
            // sounds run side by side, and then every wild stops.
            return new List<AbstractIntervalAction>
            {
                ActionPlans.Sounds.Stop(sounds.GetStartSpinSound()),
                new ParallelInterval(startWilds),
                new ParallelInterval(
                    ActionPlans.Line.StartLineAnimations(Engine, lineRenderer, data, animationName, config.BlinkDuration, blinkIterations, WildIcons, WildEnumerator, viewReels, wildActivator),
                    ActionPlans.Sounds.StartLineSound(Engine, data, animationName, config.BlinkDuration, blinkIterations, sounds, WildIcons, WildEnumerator, viewReels, wildActivator)),
                new ParallelInterval(stopWilds)
            };
        }

        #endregion
    }
}
