/*
 * Supplies an action plan builder whose bonus-line animation highlights bonus icons. Without a
 * bonus icon list, it falls back to the base animation. With one, it plays two batches in
 * sequence. The first holds every winning line at once. The second holds yellow segments and
 * highlighted icons for each position of any line that contains a bonus icon. The component passes
 * the slot params only if they implement ICustomBonusGraphicsSlotParams.
 */
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Icons;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Models;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.EnvironmentComponents
{
    class CustomBonusActionPlanBuilder : BaseActionPlanBuilder
    {
        private readonly IList<int> _bonusIcons;
        public CustomBonusActionPlanBuilder(ReelEngine engine, ILineModel lineModel, IReelsLinesObject lineRenderer, string animationName, IList<IReelAnimationActivator> anticipatorActivator, IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator, List<IconDescr> wildIcons, IWildEnumerator wildEnumerator, ICustomBonusGraphicsSlotParams bonusParams) : 
            base(engine, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, wildEnumerator)
        {
            // Null params leave _bonusIcons null, which later selects the base bonus animation.
            if (bonusParams == null)
            {
                return;
            }
            _bonusIcons = bonusParams.BonusIconsList;
        }

        public override AbstractIntervalAction BuildBonusLineAnimation(List<Line> winLines, List<List<int>> viewReels, ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds)
        {
            if (_bonusIcons == null)
            {
                return base.BuildBonusLineAnimation(winLines, viewReels, config, anticipatorConfig, sounds);
            }

            // Positions are encoded as row * reelCount + column. For example, with reelCount 5, p
            // = 7 is column 2, row 1.
            AnimationLinesData linesToShow = new AnimationLinesData();
            var animBatch = new AnimationLinesDataItem();
            var bonus = new List<int>();
            foreach (var line in winLines)
            {
                // Yields the first bonus icon found on the line, or -1 when the line has none.
                var first = line.IconsIndexes.Select(p => {
                    int icon = viewReels[p % reelCount][p / reelCount];
                    if (_bonusIcons.Contains(icon))
                        return icon;
                    return -1;

                }).Where(i => i != -1).DefaultIfEmpty(-1).First();
                if (_bonusIcons.Contains(first))
                {
                    bonus.AddRange(line.IconsIndexes);
                }
                if (line.LineIndex != 0)
                {
                    animBatch.LinesBatch.Add(lineModel.GetLine(line.LineIndex - 1));
                }
            }
            linesToShow.Add(animBatch);
            animBatch = new AnimationLinesDataItem();
            // Positions shared by several bonus lines are not deduplicated, so they get a segment
            // and an icon entry once per line.
            foreach (var p in bonus)
            {
                animBatch.LinesBatch.Add(new ColoringLine(Color.Yellow, lineModel.GetSymbolBoundLine(p).Line));
                var column = p % reelCount;
                var row = p / reelCount;
                var icon = viewReels[column][row];

                animBatch.IconsBatch.Add(new IconIndex(column, row, icon, true));
            }

            linesToShow.Add(animBatch);

            // The two empty lists mean no extra actions before or after the line batches. Blinking
            // repeats config.BlinkIterations times.
            return new SequenceInterval(MakeCustomSequenceActions(
                     viewReels,
                     new List<AbstractIntervalAction>(),
                  new List<AbstractIntervalAction>(),
                     linesToShow,
                config, sounds, config.BlinkIterations));
        }
    }

    public class CustomBonusActionPlanBuilderComponent : EnvironmentComponent
    {
        private IGraphicsSlotParams _graphicsSlotParams;

        public override void Load(LoadContext context)
        {
            _graphicsSlotParams = context.SlotParams;
        }

        public override void ProcessEnvironment()
        {
            // The `as` cast gives null when the params lack the bonus interface, so the builder
            // then behaves like the base one.
            MachineEnvironment.AbstractActionPlanBuilder = new CustomBonusActionPlanBuilder(MachineEnvironment.ReelEngine, MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, MachineEnvironment.AnimationName,
                MachineEnvironment.AnticipatorActivator, MachineEnvironment.WildActivator, MachineEnvironment.FeatureActivator, _graphicsSlotParams.WildIcons, _graphicsSlotParams.WildEnumerator,
                _graphicsSlotParams as ICustomBonusGraphicsSlotParams);
        }
    }
}
