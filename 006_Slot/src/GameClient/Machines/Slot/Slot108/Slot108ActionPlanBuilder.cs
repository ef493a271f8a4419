/*
 * Builds the action sequences that animate Slot108 spin stops and win presentations. Wherever
 * icons are highlighted, it swaps in the icon ids returned by the substitute-wild component.
 * BuildScatterLineAnimation turns the win lines into batches of line and icon data and hands them
 * to BuildWildAnimations, which collects wild start and stop actions. It then runs everything
 * through MakeCustomSequenceActions: wild starts, then line and sound animation in parallel, then
 * wild stops. Icon positions arrive as flat indices and are split into reel and row using
 * reelCount.
 */
using Monosyne.Actions.Interval;
using Monosyne.Actions.Instant;
using Monosyne.Actions;
using Monosyne.Polyline;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Icons;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using Monosyne;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot108 {
    class Slot108ActionPlanBuilder : BaseActionPlanBuilder {
        /// <summary>
        /// Supplies the icon id to display for a symbol at a given reel and row; it is used for
        /// both scatter icons and excluded-line icons.
        /// </summary>
        private readonly Slot108SubstituteWildComponent _substituteWild;

        public Slot108ActionPlanBuilder(TelmeRia.Core.ReelEngine engine, ILineModel lineModel, IReelsLinesObject lineRenderer,
            string animationName, IList<IReelAnimationActivator> anticipatorActivator,
            IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator,
            List<IconDescr> wildIcons, IWildEnumerator wildEnumerator, Slot108SubstituteWildComponent substituteWild) : base(engine, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, wildEnumerator) {
            _substituteWild = substituteWild;
        }
        /// <summary>
        /// Plays the Slot108 anticipation stop and then fades out the start-spin sound; because
        /// both sit in one sequence, the fade starts only after the stop plan finishes.
        /// </summary>
        public override AbstractIntervalAction BuildStopAnticipatedSpinPlan(List<List<int>> viewReels, IAnticipationConfig config, ISpinConfig spinConfig, IReelSoundModel sounds) {

            return new SequenceInterval(new List<AbstractIntervalAction> {

                Slot108ActionPlans.Spin.AnticipationSpinStop(Engine, viewReels, config, spinConfig, anticipatorActivator, sounds),
                ActionPlans.Sounds.FadeStop(sounds.GetStartSpinSound())
            });
        }
        public override AbstractIntervalAction BuildScatterLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds) {
            var lines = new AnimationLinesData();
            var dataItem = new AnimationLinesDataItem();
            foreach (var winLine in winLines) {
                if (winLine.LineIndex == 0) {
                    continue;
                }
                dataItem.LinesBatch.Add(lineModel.GetLine(winLine.LineIndex - 1));
            }

            lines.Add(dataItem);

            // Stays null when no scatter win exists, which skips filling the scatter batch further
            // down; the empty second batch is still added.
            List<int> scatterIcons = null;
            if (winLines.Any(line => line.LineIndex == 0)) {
                scatterIcons = new List<int>();
                for (var i = 0; i < winLines.Count; i++) {
                    if (winLines[i].LineIndex == 0)
                        scatterIcons.AddRange(winLines[i].IconsIndexes);
                }
            }


            var startWilds = new List<AbstractIntervalAction>();
            var stopWilds = new List<AbstractIntervalAction>();

            // BuildWildAnimations receives the first batch, which holds the paylines, before
            // dataItem is replaced by the scatter batch.
            BuildWildAnimations(viewReels, winLines, lines, startWilds, stopWilds, dataItem);

            dataItem = new AnimationLinesDataItem();
            if (scatterIcons != null) {
                foreach (var iconIndex in scatterIcons) {
                    dataItem.LinesBatch.Add(new ColoringLine(Color.Yellow, lineModel.GetSymbolBoundLine(iconIndex).Line));
                    // A flat icon index splits by reel count: with 5 reels, index 12 gives reel 2,
                    // row 2.
                    int reel = iconIndex % reelCount;
                    int row = iconIndex / reelCount;

                    // Scatter icons get a yellow bound line and the substituted id rather than the
                    // raw reel symbol.
                    var scatterWildId = _substituteWild.GetIconId(viewReels[reel][row], reel, row);

                    dataItem.IconsBatch.Add(new IconIndex(reel, row, scatterWildId, true));
                }
            }

            lines.Add(dataItem);

            // The blink count passed here is config.BlinkIterations.
            return new SequenceInterval(MakeCustomSequenceActions(viewReels, startWilds, stopWilds, lines, config, sounds, config.BlinkIterations));
        }
        protected override List<AbstractIntervalAction> MakeCustomSequenceActions(List<List<int>> viewReels, List<AbstractIntervalAction> startWilds, List<AbstractIntervalAction> stopWilds, AnimationLinesData data, ISpinConfig config, IReelSoundModel sounds, int blinkIterations) {
            var actions = new List<AbstractIntervalAction>();

            
            // The start-spin sound is cut before the win presentation begins, whereas the
            // anticipation path fades it.
            actions.Add(ActionPlans.Sounds.Stop(sounds.GetStartSpinSound()));

            actions.Add(new ParallelInterval(startWilds));

            // Line blinking and line sound are built from the same data, duration and iteration
            // count, so they run side by side.
            actions.Add(new ParallelInterval(
                ActionPlans.Line.StartLineAnimations(Engine, lineRenderer, data, animationName, config.BlinkDuration, blinkIterations, WildIcons, WildEnumerator, viewReels, wildActivator),
                Slot108ActionPlans.Sounds.StartLineSound(Engine, data, animationName, config.BlinkDuration, blinkIterations, sounds, WildIcons, WildEnumerator, viewReels, wildActivator)
                ));
            
            actions.Add(new ParallelInterval(stopWilds));

            return actions;
        }
        /// <summary>
        /// Regular line presentation has the same three stages as the custom one, but it does not
        /// stop the start-spin sound and it wraps the line animation in a RepeatInterval with count
        /// argument 0. The sound part uses the blinkIterations parameter, while the lines use
        /// config.BlinkIterations.
        /// </summary>
        protected override List<AbstractIntervalAction> MakeRegularLineSequenceActions(List<List<int>> viewReels, List<AbstractIntervalAction> startWilds, List<AbstractIntervalAction> stopWilds, AnimationLinesData data, ISpinConfig config, IReelSoundModel sounds, int blinkIterations) {
            var actions = new List<AbstractIntervalAction>();
            actions.Add(new ParallelInterval(startWilds));

            actions.Add(new ParallelInterval(
                new RepeatInterval(ActionPlans.Line.StartLineAnimations(Engine, lineRenderer, data,
                    animationName, config.BlinkDuration, config.BlinkIterations, WildIcons, WildEnumerator, viewReels, wildActivator), 0),
                Slot108ActionPlans.Sounds.StartLineSound(Engine, data, animationName, config.BlinkDuration, blinkIterations, sounds, WildIcons, WildEnumerator, viewReels, wildActivator)
                ));
            actions.Add(new ParallelInterval(stopWilds));

            return actions;
        }
        /// <summary>
        /// Builds one batch for a win line drawn around its icons. Each winning icon gets a bound
        /// frame in the line's colour and is cut out of the line's polyline; what remains is drawn
        /// white at the original width. The line index is one-based, as in the scatter method.
        /// </summary>
        protected override AnimationLinesDataItem MakeExcludedLineDataItem(Line winLine, List<List<int>> viewReels, int wildIconIndex = -1) {
            var dataItem = new AnimationLinesDataItem();
            var line = winLine.LineIndex - 1;
            PolylinePoints winLinePoints = lineModel.GetLineData(line);

            // The frame colour is taken from the first vertex of the model line, so every frame of
            // one line shares one colour.
            Color color = lineModel.GetLine(line).Line.Vertices[0].Color;
            float width = lineModel.GetLine(line).Line.Width;

            foreach (var iconIndex in winLine.IconsIndexes) {
                int reelIndex = iconIndex % reelCount;
                int rowIndex = iconIndex / reelCount;
                var iconId = _substituteWild.GetIconId(viewReels[reelIndex][rowIndex], reelIndex, rowIndex);
                dataItem.IconsBatch.Add(new IconIndex(reelIndex, rowIndex, iconId, true));

                var currentBoundParams = GetBoundParams(false, reelIndex, iconIndex, iconId);

                currentBoundParams.Item1.Color = color;

                // Exclusion is cumulative: each pass works on the points left over by the previous
                // icon.
                winLinePoints = lineExcluder.Exclude(winLinePoints, currentBoundParams.Item2);
                dataItem.LinesBatch.Add(currentBoundParams.Item1.Clone());
            }

            dataItem.LinesBatch.Add(new ColoringLine(Color.White, new global::Monosyne.Polyline.Polyline(winLinePoints.Points, width)));

            return dataItem;
        }
    }
}
