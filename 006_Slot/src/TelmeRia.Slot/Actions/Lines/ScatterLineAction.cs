using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;

namespace TelmeRia.Slot.Actions.Lines
{
    /// <summary>
    /// The win of a spin that brings the scatter: the spin sound stops, the pay lines (if any) show at once with the win
    /// sound, then the scatter icons are framed and animated with their sound.
    /// </summary>
    public class ScatterLineAction : BaseLineAction
    {
        protected readonly SoundPlayerNode WinLinesSound;
        protected readonly SoundPlayerNode SpinSound;
        /// <summary>The win lines sound, under the name some subclasses read it.</summary>
        protected SoundPlayerNode WinSound => WinLinesSound;
        protected readonly List<int> ScatterIcons;

        public ScatterLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel,
            IReelsLinesObject lineRenderer, ISpinConfig config, string animation, SoundPlayerNode winLinesSound, SoundPlayerNode spinSound,
            IEnumerable<int> scatterIcons)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation)
        {
            WinLinesSound = winLinesSound;
            SpinSound = spinSound;
            ScatterIcons = scatterIcons?.ToList() ?? new List<int>();
        }

        protected override AbstractIntervalAction Build()
        {
            var actions = new List<AbstractIntervalAction> { ActionPlans.Sounds.Stop(SpinSound) };
            if (WinLines.Any(line => line.LineIndex != 0))
            {
                actions.Add(ActionPlans.Sounds.Play(WinLinesSound));
                AllLinesBlinkAnimation(actions);
                actions.Add(ActionPlans.Sounds.Stop(WinLinesSound));
            }

            actions.Add(CreateSingleLineSoundBlinkAction(CreateAnimationItem()));
            return new SequenceInterval(actions);
        }

        /// <summary>The win lines at once, their icons animated.</summary>
        protected virtual AbstractIntervalAction AllLinesBlinkAction() => AllLineBlinkAction(false);

        /// <summary>Adds the all-lines blink to the win's actions.</summary>
        protected virtual void AllLinesBlinkAnimation(List<AbstractIntervalAction> actions) => actions.Add(AllLinesBlinkAction());

        /// <summary>The win line of the scatter icons: the first of LineIndex 0 that holds one (any of LineIndex 0 when none is named).</summary>
        protected virtual Line GetScatterLine(int reelCount)
        {
            return WinLines.FirstOrDefault(line => line.LineIndex == 0 &&
                (ScatterIcons.Count == 0 || line.IconsIndexes.Any(position => ScatterIcons.Contains(ViewReels[position % reelCount][position / reelCount]))));
        }

        /// <summary>The scatter icons, animated and framed in yellow.</summary>
        protected virtual AnimationLinesDataItem CreateAnimationItem()
        {
            var item = new AnimationLinesDataItem();
            var line = GetScatterLine(ReelCount);
            if (line?.IconsIndexes == null)
            {
                return item;
            }

            foreach (var position in line.IconsIndexes)
            {
                item.IconsBatch.Add(GetIconInfo(position));
                if (LineModel != null) // a slot that makes no line model (321's) draws no lines
                    item.LinesBatch.Add(new ColoringLine(Color.Yellow, LineModel.GetSymbolBoundLine(position).Line));
            }

            return item;
        }

        protected virtual AbstractIntervalAction CreateSingleLineSoundBlinkAction(AnimationLinesDataItem animationItem)
        {
            return new SingleLineSoundBlinkAction(Engine, WinLines, animationItem, Enumerable.Empty<int>(), null, LineModel, LineRenderer,
                Config, Animation);
        }
    }
}
