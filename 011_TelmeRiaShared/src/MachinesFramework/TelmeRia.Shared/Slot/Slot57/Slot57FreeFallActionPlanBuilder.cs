/*
 * Builds the reel plans for a cascading game: spin start and stop, win-line and scatter animation,
 * and the step where winning icons explode and the icons above them fall into the gaps. Start and
 * stop are composed interval actions: one staggered sequence per reel runs in parallel with a wait
 * that only ends when the engine has reported an event for every row of that reel. The cascade is
 * async. BuildBangAnimationAsync turns win positions into row sets per reel, plays the bang
 * animation and hides the entities, then runs ExplodeIconsOnReelAsync once per affected reel. That
 * call slides the surviving entities down and refills the top rows from the new view. Every
 * position index in this file is split as reel = index % reel count and row = index / reel count.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot57 {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Core;
    using TelmeRia.Core.AnimationActivators;
    using TelmeRia.Core.BaseGame;
    using TelmeRia.Core.BaseGame.Config;
    using TelmeRia.Core.Icons;
    using TelmeRia.Core.Lines;
    using TelmeRia.Core.ReelNetAPI.Model;
    using TelmeRia.Core.ReelsSceneObjects;
    using TelmeRia.Core.Sounds;
    using Monosyne;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Entities;
    using Monosyne.Scene.V3;
    using Monosyne.Utils;
    using ReelsEngine;
    using ReelsEngine.Components;
    using ReelsEngine.ReelsSceneObjects;
    using Slots.Common.Helpers;

    /// <summary>
    /// Assumes Engine is a FreeFallReelsEngine, because the cascade code casts it to that type to
    /// hide and move entities.
    /// </summary>
    public class Slot57FreeFallActionPlanBuilder : BaseActionPlanBuilder {
        /// <summary>
        /// Name of the animation played on each exploding entity, and stopped again once that
        /// entity has been hidden.
        /// </summary>
        private readonly string _bangAnimName;
        /// <summary>
        /// Stored from the constructor and passed on to ExplodeIconsOnReelAsync for each affected
        /// reel.
        /// </summary>
        private readonly float _fallDelay;
        /// <summary>
        /// When true, win lines are drawn per icon position (bound lines, per-line items and wild
        /// handling). When false, they are drawn as paylines from lineModel and scatter animation
        /// is left to the base class.
        /// </summary>
        private readonly bool _isNWays;
        /// <summary>
        /// Milliseconds added to the start delay of each successive reel that has exploded rows.
        /// Reels without explosions add no gap.
        /// </summary>
        private readonly int _reelsDelay;

        /// <summary>
        /// Needs a FreeFallReelsEngine because the cascade methods cast Engine to that type. The
        /// other arguments go to the base class, except the bang name, the delays and the ways
        /// flag.
        /// </summary>
        public Slot57FreeFallActionPlanBuilder(FreeFallReelsEngine engine, ILineModel lineModel, IReelsLinesObject lineRenderer, IReelsIconsObject animRenderer, string animationName, string bangAnimName, float fallDelay, int reelsDelay, IList<IReelAnimationActivator> anticipatorActivator, IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator, List<IconDescr> wildIcons, IWildEnumerator wildEnumerator, bool isNWays = false)
            : base(engine, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, wildEnumerator) {
            this._bangAnimName = bangAnimName;
            this._fallDelay = fallDelay;
            this._reelsDelay = reelsDelay;
            this._isNWays = isNWays;
        }

        /// <summary>
        /// Example: reel 2, SpinStartDelay 100, three rows. The sequence waits 200 ms, then starts
        /// row 2, waits 100, starts row 1, waits 100, starts row 0 and waits 100. The returned
        /// parallel ends only after the sequence and the accelerated-count wait have both finished.
        /// </summary>
        private AbstractIntervalAction StartReel(int reel, ISpinConfig config) {
            var leftFromFirstSpinDelay = new List<AbstractIntervalAction> {
                new EmptyIntervalAction(0f) { DurationInMilliseconds = reel * config.SpinStartDelay }
            };
            // Rows are started bottom first, from the highest row index down to row 0.
            for(var i = Engine.ReelConfig.LineCount - 1; i >= 0; i--) {
                var closereLine = i;
                leftFromFirstSpinDelay.Add(new FuncIntervalAction(() => Engine.StartEntity(reel, closereLine, new Vector2D(0, config.SpinSpeed), config.AccelerationDuration)));
                leftFromFirstSpinDelay.Add(new EmptyIntervalAction(0f) { DurationInMilliseconds = config.SpinStartDelay });
            }
            // This wait does not end by time. The EntityAccelerated handler below ends it
            // explicitly once every row of this reel has reported.
            var wait = new EmptyIntervalAction(0f) { DurationInMilliseconds = int.MinValue };
            var countEntityInReel = Engine.ReelConfig.LineCount;
            // The handler is declared first and assigned next so that the lambda can unsubscribe
            // itself.
            Action<Entity> OnEntityAccelerated = null;
            // Events from other reels are ignored. The counter starts at LineCount, so the wait
            // ends on the LineCount-th event whose ReelIndex component equals this reel.
            OnEntityAccelerated = (entity) => {
                var reelIndex = Engine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
                if(entity.Get<int>(reelIndex) == reel)
                    if(--countEntityInReel == 0) {
                        wait.End();
                        Engine.EntityAccelerated -= OnEntityAccelerated;
                    }
            };
            // Subscription happens when the plan is built, not when it runs. An acceleration event
            // for this reel that arrives before the plan executes still counts toward the wait.
            Engine.EntityAccelerated += OnEntityAccelerated;
            // The ParallelInterval completes only when both the start sequence and the
            // event-driven wait are done.
            return new ParallelInterval(wait, new SequenceInterval(leftFromFirstSpinDelay));
        }

        /// <summary>
        /// Each reel gets its own StartReel plan, and they all run in parallel; the staggering
        /// comes from each reel's own initial delay of reel × SpinStartDelay.
        /// </summary>
        public override AbstractIntervalAction BuildStartSpinPlan(ISpinConfig config, IReelSoundModel sounds, IAnticipationConfig anticipatorConfig) {
            var starts = new List<AbstractIntervalAction>();
            for(var i = 0; i < Engine.ReelConfig.ReelCount; i++) {
                var index = i;
                starts.Add(StartReel(index, config));
            }
            // Old win lines are cleared and the looping spin sound starts before any reel moves.
            return new SequenceInterval(ActionPlans.Line.ClearLines(lineRenderer),
                ActionPlans.Sounds.PlayLooping(sounds.GetStartSpinSound()),
                new ParallelInterval(starts));
        }
        /// <summary>
        /// Anticipation is not used here. The anticipation config is ignored and the normal stop
        /// plan is returned.
        /// </summary>
        public override AbstractIntervalAction CheckAnticipationsBehavior(List<List<int>> viewReels, IAnticipationConfig anticipationConfig, ISpinConfig spinConfig, IReelSoundModel sounds) {
            return BuildStopRegularSpinPlan(viewReels, spinConfig, sounds);
        }

        /// <summary>
        /// Mirrors StartReel. After reel × SpinStopDelay, rows stop bottom first, each on the
        /// symbol at the same row of winTapes, with SpinStopDelay between rows. The reel's plan
        /// finishes once EntityStoped has fired for all of its rows.
        /// </summary>
        private AbstractIntervalAction StopReel(int reel, List<int> winTapes, ISpinConfig config, IReelSoundModel sounds) {
            var leftFromFirstSpinDelay = new List<AbstractIntervalAction> {
                new EmptyIntervalAction(0f) { DurationInMilliseconds = reel * config.SpinStopDelay }
            };
            for(var i = Engine.ReelConfig.LineCount - 1; i >= 0; i--) {
                var closereLine = i;
                // winTapes is indexed by row, so it must have at least LineCount entries for this
                // reel.
                leftFromFirstSpinDelay.Add(new FuncIntervalAction(() => Engine.StopEntity(reel, closereLine, winTapes[closereLine])));
                leftFromFirstSpinDelay.Add(new EmptyIntervalAction(0f) { DurationInMilliseconds = config.SpinStopDelay });
                // The stop sound is stopped and then played again, so it restarts for each row
                // instead of overlapping.
                leftFromFirstSpinDelay.Add(ActionPlans.Sounds.Stop(sounds.GetStopReelSound()));
                leftFromFirstSpinDelay.Add(ActionPlans.Sounds.Play(sounds.GetStopReelSound()));
            }
            // Ended by the EntityStoped handler below, not by time.
            var wait = new EmptyIntervalAction(0f) { DurationInMilliseconds = int.MinValue };
            var countEntityInReel = Engine.ReelConfig.LineCount;
            Action<Entity> OnEntityStoped = null;
            OnEntityStoped = (entity) => {
                var reelIndex = Engine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
                if(entity.Get<int>(reelIndex) == reel)
                    if(--countEntityInReel == 0) {
                        wait.End();
                        Engine.EntityStoped -= OnEntityStoped;
                    }
            };
            // Like StartReel, the handler is attached when the plan is built and removes itself
            // after this reel's LineCount-th stop event.
            Engine.EntityStoped += OnEntityStoped;
            return new ParallelInterval(wait, new SequenceInterval(leftFromFirstSpinDelay));
        }

        /// <summary>
        /// lines must be non-empty, since lines[0] is read. Trace with four rows and exploded rows
        /// {3,1}: sorted to [3,1]. Row 2 moves to 3; at row 1, a second exploded row, the drop
        /// grows to 2; row 0 moves to 2. The hidden entities from rows 3 and 1 then go to rows 1
        /// and 0. Each target row's symbol is taken from newViewReels before its move, and the
        /// moves are awaited one at a time.
        /// </summary>
        private async Task ExplodeIconsOnReelAsync(int delay, int reel, int[] lines, float fallDelay, List<List<int>> newViewReels, ISpinConfig config, IFramePulse framePulse, CancellationToken token) {
            await GameTimer.Wait(delay, framePulse, token).WithCancellation(token);

            var maxVelocity = new Vector2D(0, config.SpinSpeed);
            // The array is sorted in place into descending order, so lines[0] is the exploded row
            // with the largest index, where the fall begins.
            Array.Sort(lines, delegate (int x, int y) { return -(x.CompareTo(y)); });

            var hiden = new List<Entity>();

            for(var j = 0; j < lines.Length; j++) {
                var winEntity = Engine.GetStopedEntity(reel, lines[j]);
                hiden.Add(winEntity);
            }

            // pathLength is how many rows the current entity drops. hidenIconsCount is how many
            // exploded rows have been passed; both start at 1 for lines[0].
            var pathLength = 1;
            var hidenIconsCount = 1;

            // Rows are walked upward from just above the lowest explosion. Reaching another
            // exploded row deepens the drop for every row above it; any other row is moved down by
            // the current drop.
            for(var j = lines[0] - 1; j >= 0; j--) {
                if(hidenIconsCount < lines.Length && j == lines[hidenIconsCount]) {
                    pathLength++;
                    hidenIconsCount++;
                } else {
                    var entity = Engine.GetStopedEntity(reel, j);
                    // The entity lands pathLength rows further down. Its win index is set from the
                    // new view first so that it shows the symbol that belongs there.
                    var line = j + pathLength;
                    Engine.IconEnumerator.SetWinIndex(reel, line, newViewReels[reel][line]);
                    await ((FreeFallReelsEngine)Engine).MoveEntityToAsync(entity, line, maxVelocity, token);
                }
            }

            // After the first loop, pathLength equals lines.Length because every exploded row sits
            // at or above lines[0]. Counting it down gives the hidden entities rows lines.Length-1
            // down to 0, so the top gaps are filled in order.
            for(var j = 0; j < hiden.Count; j++) {
                var i = j;
                pathLength--;

                var line = pathLength;
                Engine.IconEnumerator.SetWinIndex(reel, line, newViewReels[reel][line]);
                await ((FreeFallReelsEngine)Engine).MoveEntityToAsync(hiden[i], line, maxVelocity, token);
            }
        }

        /// <summary>
        /// Starts bang animations on every winning position and plays one explode sound. It waits
        /// for the animations and the hook, hides the entities, then cascades all affected reels
        /// concurrently with staggered starts. oldWinLines and oldViewReels describe what is
        /// exploding; newViewReels gives the symbols after the fall.
        /// </summary>
        public async Task BuildBangAnimationAsync(List<Line> oldWinLines, List<Line> newWinLines, List<List<int>> oldViewReels, List<List<int>> newViewReels, ISpinConfig config, IReelSoundModel sounds, long totalWin, long totalBet, IFramePulse framePulse, CancellationToken token) {
            var reels = new SetArray<int>[Engine.ReelConfig.ReelCount];

            foreach(var line in oldWinLines) {
                foreach(var index in line.IconsIndexes) {
                    // Example: with 5 reels, position index 12 maps to reel 2, row 2.
                    var reel = index % Engine.ReelConfig.ReelCount;
                    var lineId = index / Engine.ReelConfig.ReelCount;

                    if(reels[reel] == null)
                        reels[reel] = new SetArray<int>();

                    reels[reel].Add(lineId);
                }
            }

            var tasks = new List<Task>();
            var bandEntities = new List<Entity>();
            for(var i = 0; i < Engine.ReelConfig.ReelCount; i++) {
                // Reels with no winning positions keep a null entry and are skipped. A null entity
                // is still added to bandEntities but gets no animation.
                for(var j = 0; reels[i] != null && j < reels[i].Array.Length; j++) {
                    var index = reels[i].Array[j];
                    var entity = Engine.GetStopedEntity(i, index);

                    bandEntities.Add(entity);

                    if(entity != null)
                        tasks.Add(Engine.StartAnimationAsync(entity, _bangAnimName, token));
                }
            }

            var anim = Engine.IconModel as FreeFallIconModel;
            var explodeSound = anim?.GetExplodeSound(GetMaxIconId(oldWinLines, oldViewReels));
            // The sound is chosen by GetMaxIconId and plays only if at least one bang animation
            // actually started.
            if(tasks.Count > 0)
                explodeSound?.Play();

            await Task.WhenAll(tasks).WithCancellation(token);
            // The hook runs after all bang animations have finished and before the entities are
            // hidden.
            await BuildAfterBangAnimationAsync(totalWin, totalBet).WithCancellation(token);

            // Entities are hidden and their bang animation stopped before the fall, so the empty
            // rows show nothing until the reused entities are moved back in.
            foreach(var entity in bandEntities)
                if(entity != null) {
                    ((FreeFallReelsEngine)Engine).HideEntity(entity);
                    Engine.StopAnimation(entity, _bangAnimName);
                }

            // Only reels that have explosions advance the delay. Exploding reels 0, 2 and 4 with
            // _reelsDelay 100 start at 0, 100 and 200 ms.
            var delay = 0;
            var reelUpdates = new List<Task>();
            for(var i = 0; i < Engine.ReelConfig.ReelCount; i++) {
                if(reels[i] != null) {
                    reelUpdates.Add(ExplodeIconsOnReelAsync(delay, i, reels[i].Array, _fallDelay, newViewReels, config, framePulse, token).WithCancellation(token));
                    // The reel's row array is handed over directly, so the sort inside
                    // ExplodeIconsOnReelAsync reorders it.
                    delay += _reelsDelay;
                }
            }
            // Played once, when all reel cascades have been scheduled, not per reel.
            sounds.GetStopReelSound()?.Play();
            await Task.WhenAll(reelUpdates).WithCancellation(token);
        }

        /// <summary>
        /// Hook that runs between the bang animations and the fall. The default does nothing and
        /// completes at once.
        /// </summary>
        protected virtual Task BuildAfterBangAnimationAsync(long totalWin, long totalBet) {
            return Task.CompletedTask;
        }

        /// <summary>
        /// viewReels must have one entry per reel, each giving that reel's row symbols. All reels
        /// stop in parallel, each with its own stagger, and only then does the spin loop fade out.
        /// </summary>
        public override AbstractIntervalAction BuildStopRegularSpinPlan(List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds) {
            var stops = new List<AbstractIntervalAction>();

            for(var i = 0; i < Engine.ReelConfig.ReelCount; i++) {
                var index = i;
                stops.Add(StopReel(index, viewReels[index], config, sounds));
            }
            return new SequenceInterval(new ParallelInterval(stops),
                ActionPlans.Sounds.FadeStop(sounds.GetStartSpinSound()));
        }

        /// <summary>
        /// Takes the distinct winning positions, looks up their symbols and drops wild symbol ids,
        /// then returns the smallest remaining id. It returns -1 when nothing is left, for example
        /// when every winning symbol is wild.
        /// </summary>
        private int GetMaxIconId(List<Line> winLines, List<List<int>> viewReels) {
            var winIndexes = winLines.SelectMany(p => p.IconsIndexes).Distinct().ToList();
            // reelCount is the base class's reel count, used to split each position into reel and
            // row.
            var iconIds = winIndexes.Select(p => viewReels[p % reelCount][p / reelCount]).Except(WildIcons.Select(p => p.IconIndex)).ToList();
            if(iconIds.Count <= 0)
                return -1;
            return iconIds.Min();
        }

        /// <summary>
        /// Plays the win sound, then holds a WaitAction until the player raises PlayingFinished,
        /// and then stops the sound.
        /// </summary>
        private AbstractIntervalAction GetSoundAction(IReelSoundModel sounds) {
            var soundPlayer = sounds.GetWinSound();
            var actionList = new List<AbstractIntervalAction> {
                ActionPlans.Sounds.Play(soundPlayer)
            };
            var totalWinWaitAction = new WaitAction();
            Action onWinSoundStoped = null;
            // Setting Skip releases the wait. The handler unsubscribes itself so that it fires
            // only once per built plan.
            onWinSoundStoped = () => {
                totalWinWaitAction.Skip = true;
                soundPlayer.Player.PlayingFinished -= onWinSoundStoped;
            };
            // Attached at build time. If the plan is never run, the handler stays on the player
            // until it next finishes playing.
            soundPlayer.Player.PlayingFinished += onWinSoundStoped;
            actionList.Add(totalWinWaitAction);
            actionList.Add(ActionPlans.Sounds.Stop(soundPlayer));
            return new SequenceInterval(actionList);
        }

        /// <summary>
        /// Only the first item of animationData is read. Its lines are drawn, blinked
        /// BlinkIterations times and cleared, while the win sound plays in parallel.
        /// </summary>
        private AbstractIntervalAction FreeSpinLineAnimation(IReelsLinesObject renderer, AnimationLinesData animationData, string animation, float blinkDuration, int blinkIterations, IReelSoundModel sounds) {
            var duration = 0f;

            var stop = ActionPlans.Line.Blink(lineRenderer, blinkDuration, blinkIterations);
            var actionList = new List<AbstractIntervalAction>();
            // With no lines in the first item, nothing is drawn and no win sound plays.
            if(animationData[0].LinesBatch.Count > 0) {
                actionList.Add(ActionPlans.Line.AddLinesToDraw(renderer, animationData[0].LinesBatch));
                // duration stays 0 here, so the blink action is used directly and never wrapped in
                // a TimedIntervalAction.
                actionList.Add(duration > 0 ? new TimedIntervalAction(stop, duration) : stop);
                actionList.Add(ActionPlans.Line.ClearLines(renderer));
            }
            // The returned action lasts as long as the longer of the blink sequence and the win
            // sound.
            if(actionList.Count > 0)
                return new ParallelInterval(new SequenceInterval(actionList), GetSoundAction(sounds));
            return new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Item 0 shows all winning positions together. It is followed by one item per win line, in
        /// order, and all items share one icon-info map.
        /// </summary>
        protected virtual AnimationLinesData CreateAnimationSingleLinesData(List<Line> winLines, List<List<int>> viewReels) {
            var iconsInfo = CreateIconInfo(winLines, viewReels);
            var result = CreateAnimationAllLinesData(winLines, viewReels, iconsInfo);

            foreach(var line in winLines)
                result.Add(CreateSingleLineAnimationItem(line, iconsInfo));

            return result;
        }
        /// <summary>
        /// The line takes the color of its first non-wild symbol, or of the first symbol if every
        /// icon is wild. Each position adds a highlighted icon and that position's bound-line
        /// segment in this color.
        /// </summary>
        protected virtual AnimationLinesDataItem CreateSingleLineAnimationItem(Line line, Dictionary<int, Slot57IconInfo> iconInfo) {
            var animationData = new AnimationLinesDataItem();
            var drawIds = line.IconsIndexes.Select(p => iconInfo[p].DrawId).ToList();
            var colorLine = GetBoundColor(drawIds[0]);
            // The colour is keyed by symbol (draw) id passed to GetBoundColor, not by line number.
            if(drawIds.Any(p => WildIcons.FindIndex(x => x.IconIndex == p) == -1)) {
                var index = drawIds.First(p => WildIcons.FindIndex(x => x.IconIndex == p) == -1);
                colorLine = GetBoundColor(index);
            }
            foreach(var iconIndex in line.IconsIndexes) {
                animationData.IconsBatch.Add(new IconIndex(iconInfo[iconIndex].ReelId, iconInfo[iconIndex].LineId, iconInfo[iconIndex].DrawId, true));
                animationData.LinesBatch.Add(new ColoringLine(colorLine, lineModel.GetSymbolBoundLine(iconIndex).Line));
            }
            return animationData;
        }
        /// <summary>
        /// Returns a single item covering every winning position. The icon map is built here if the
        /// caller did not pass one.
        /// </summary>
        protected virtual AnimationLinesData CreateAnimationAllLinesData(IEnumerable<Line> winLines, List<List<int>> viewReels, Dictionary<int, Slot57IconInfo> info = null) {
            var result = new AnimationLinesData();
            result.Add(CreateAllLinesAnimationItem(info ?? CreateIconInfo(winLines, viewReels)));
            return result;
        }
        /// <summary>
        /// Adds one colored bound segment per distinct winning position, colored by the symbol
        /// standing there.
        /// </summary>
        protected AnimationLinesDataItem CreateAllLinesAnimationItem(IReadOnlyDictionary<int, Slot57IconInfo> iconInfo) {
            var animationData = new AnimationLinesDataItem();
            foreach(var key in iconInfo.Keys) {
                var line = lineModel.GetSymbolBoundLine(key);
                animationData.LinesBatch.Add(new ColoringLine(GetBoundColor(iconInfo[key].DrawId), line.Line));
            }
            return animationData;
        }

        /// <summary>
        /// Returns white when there is no line model. Otherwise it takes the color of the first
        /// point of the line data at that index.
        /// </summary>
        protected Color GetBoundColor(int index) {
            return lineModel == null ? Color.White : lineModel.GetLineData(index).Points[0].Color;
        }

        /// <summary>
        /// Keyed by position index, so a position shared by several win lines appears once.
        /// ToDictionary would throw on duplicate keys, which is why the Distinct step comes first.
        /// </summary>
        protected virtual Dictionary<int, Slot57IconInfo> CreateIconInfo(IEnumerable<Line> winLines, IReadOnlyList<List<int>> viewReels) {
            return winLines
                .SelectMany(p => p.IconsIndexes)
                .Distinct()
                .ToList()
                .Select(p => new Slot57IconInfo {
                    Index = p,
                    ReelId = p % reelCount,
                    LineId = p / reelCount,
                    DrawId = viewReels[p % reelCount][p / reelCount]
                }).ToDictionary(p => p.Index, p => p);
        }

        /// <summary>
        /// In ways mode, the per-line items from CreateAnimationSingleLinesData are used. Otherwise
        /// item 0 holds every payline, and each win line then adds its own item built by
        /// MakeExcludedLineDataItem. Line drawing and line sounds run in parallel.
        /// </summary>
        public override AbstractIntervalAction BuildRegularLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds) {
            var iconsAnimationPlan = new List<AbstractIntervalAction>();

            var animationData = new AnimationLinesData();
            if(_isNWays) {
                animationData = CreateAnimationSingleLinesData(winLines, viewReels);
            } else {
                var animationDataItem = new AnimationLinesDataItem();
                // LineIndex 0 has no payline in lineModel and is left out here. Other lines are
                // 1-based, hence LineIndex - 1 below.
                var linesForAnimate = winLines.Where(line => line.LineIndex != 0).ToList();

                foreach(var line in linesForAnimate)
                    animationDataItem.LinesBatch.Add(lineModel.GetLine(line.LineIndex - 1));

                animationData.Add(animationDataItem);

                foreach(var line in winLines) {
                    // Every win line gets an item, including LineIndex 0, which was not drawn as a
                    // payline above.
                    animationDataItem = MakeExcludedLineDataItem(line, viewReels, -1);
                    animationData.Add(animationDataItem);
                }
            }

            iconsAnimationPlan.Add(new ParallelInterval(
                ActionPlans.Line.StartLineAnimations(Engine, lineRenderer, animationData, animationName, config.BlinkDuration, config.BlinkIterations, WildIcons, WildEnumerator, viewReels, wildActivator),
                ActionPlans.Sounds.StartLineSound(Engine, animationData, animationName, config.BlinkDuration, config.BlinkIterations, sounds, WildIcons, WildEnumerator, viewReels, wildActivator)));
            return new SequenceInterval(iconsAnimationPlan);
        }

        /// <summary>
        /// A spin with no wins only waits NoWinDelay. Otherwise all winning positions, or all
        /// paylines outside ways mode, blink once together with the win sound.
        /// </summary>
        public override AbstractIntervalAction BuildFreeSpinsLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IReelSoundModel sounds) {
            if(winLines.Count == 0)
                return ActionPlans.Delay(config.NoWinDelay);

            var animationData = new AnimationLinesData();
            if(_isNWays) {
                animationData = CreateAnimationAllLinesData(winLines, viewReels);
            } else {
                var animationItem = new AnimationLinesDataItem();
                var linesForAnimate = winLines.Where(line => line.LineIndex != 0).ToList();

                foreach(var line in linesForAnimate)
                    animationItem.LinesBatch.Add(lineModel.GetLine(line.LineIndex - 1));
                animationData.Add(animationItem);
            }
            return FreeSpinLineAnimation(lineRenderer, animationData, animationName, config.BlinkDuration, config.BlinkIterations, sounds);
        }
        /// <summary>
        /// Ways mode only. Item 0 collects wild icons, and each wild run that qualifies gets start,
        /// delay and stop actions. Item 1 holds the scatter positions in yellow. The plan stops the
        /// spin sound, then runs the wild starts, then the line animation with its sound, then the
        /// wild stops.
        /// </summary>
        public override AbstractIntervalAction BuildScatterLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds) {
            if(_isNWays) {
                var animationData = new AnimationLinesData();
                var animationDataItem = new AnimationLinesDataItem();
                animationData.Add(animationDataItem);

                // Only the first win line with LineIndex 0 is treated as the scatter line.
                List<int> scatters = null;
                for(var i = 0; i < winLines.Count; i++) {
                    if(winLines[i].LineIndex == 0) {
                        scatters = winLines[i].IconsIndexes;
                        break;
                    }
                }

                var listActionWild = new List<AbstractIntervalAction>();
                var listActionWildStop = new List<AbstractIntervalAction>();
                // Each reel is checked against each wild symbol, row by row.
                for(var reelId = 0; reelId < viewReels.Count; reelId++)
                    foreach(var wildIcon in WildIcons) {
                        for(var index = 0; index < viewReels[reelId].Count; index++) {
                            var lineIndex = index;
                            var wild = wildIcon.IconIndex;
                            var previousLine = index > 0 ? index - 1 : index;
                            var curLineId = viewReels[reelId][lineIndex];
                            var prevLineId = lineIndex != previousLine ? viewReels[reelId][previousLine] : -1;
                            var wildSymbolCount = viewReels[reelId].Count;

                            // validWildList is the unbroken run of this wild from the current row
                            // downward. Example: column [5, W, W, 3] at row 1 gives a run of 2.
                            var wildSymbolList = viewReels[reelId].GetRange(lineIndex, wildSymbolCount - lineIndex);
                            var validWildList = wildSymbolList.TakeWhile(p => p == wild).ToList();
                            var range = Enumerable.Range(lineIndex, wildSymbolCount - lineIndex).ToList();
                            var wildCount = validWildList.Count();

                            // An activation fires only at the first row of a wild run: row 0, or a
                            // row whose symbol differs from the row above. In the example above,
                            // row 1 qualifies and row 2 does not. ContainsReel must also accept
                            // the rows from here to the bottom, and a wild activator must exist.
                            if(lineIndex != -1 && ContainsReel(winLines, viewReels, reelId, range) &&
                               (curLineId != prevLineId) && (curLineId == wildIcon.IconIndex) &&
                                wildActivator != null) {
                                var closureReel = reelId;
                                var wildPosition = WildEnumerator.GetIconPosition(index, wildCount);
                                var wildIndex = WildEnumerator.GetIconIndex(wildIcon.IconIndex, reelId, viewReels);
                                // When the wild size equals the reel height and the wild is not
                                // long, the caller's viewReels column is overwritten with the
                                // wild. This changes the view that the line animations and later
                                // rows of this loop see.
                                if(WildEnumerator.WildSize == wildSymbolCount && !wildIcon.IsLong) {
                                    for(var i = 0; i < viewReels[closureReel].Count; i++) {
                                        viewReels[reelId][i] = wildIcon.IconIndex;
                                    }
                                }
                                animationData[0].Wilds.Add(reelId);
                                listActionWild.Add(new FuncIntervalAction(() => {
                                    wildActivator.Start(closureReel, wildPosition, wildIndex, lineIndex);
                                }));
                                // Each wild's start is followed by a delay of its own animation
                                // length before the additional wild animation begins. The wild
                                // starts of all reels run in parallel with one another.
                                listActionWild.Add(ActionPlans.Delay(wildActivator.AnimationDuration(closureReel, wildPosition, wildIndex, lineIndex)));
                                listActionWild.Add(new FuncIntervalAction(() => {
                                    StartAdditionalWildAnimation(viewReels);
                                }));
                                listActionWildStop.Add(new FuncIntervalAction(() => {
                                    wildActivator.Stop(closureReel, wildPosition, wildIndex, lineIndex);
                                }));
                                animationDataItem.IconsBatch.Add(new IconIndex(reelId, index, wild, true));
                            }
                        }
                    }
                // A new item for the scatter positions. Each gets a yellow bound segment and a
                // highlighted icon using the symbol currently in viewReels.
                animationDataItem = new AnimationLinesDataItem();
                if(scatters != null)
                    foreach(var index in scatters) {
                        animationDataItem.LinesBatch.Add(new ColoringLine(Color.Yellow, lineModel.GetSymbolBoundLine(index).Line));
                        var reel = index % reelCount;
                        var line = index / reelCount;
                        var draw = viewReels[reel][line];
                        animationDataItem.IconsBatch.Add(new IconIndex(reel, line, draw, true));
                    }
                animationData.Add(animationDataItem);

                // The wild stop actions run only after the line animation and its sound have
                // finished.
                var act = new List<AbstractIntervalAction>();

                act.Add(ActionPlans.Sounds.Stop(sounds.GetStartSpinSound()));
                act.Add(new ParallelInterval(listActionWild));
                act.Add(new ParallelInterval(
                    ActionPlans.Line.StartLineAnimations(Engine, lineRenderer, animationData, animationName, config.BlinkDuration, config.BlinkIterations, WildIcons, WildEnumerator, viewReels, wildActivator),
                    ActionPlans.Sounds.StartLineSound(Engine, animationData, animationName, config.BlinkDuration, config.BlinkIterations, sounds, WildIcons, WildEnumerator, viewReels, wildActivator)));
                act.Add(new ParallelInterval(listActionWildStop));

                return new SequenceInterval(act);
            }
            return base.BuildScatterLineAnimation(winLines, viewReels, config, anticipatorConfig, sounds);
        }
    }
}
