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
    /// The win of a spin that brings the bonus game: with the win sound, the pay lines (if any) show at once, then the bonus
    /// icons of the win lines of LineIndex 0 are framed and animated with their sound.
    /// </summary>
    public class BonusLineAction : BaseLineAction
    {
        protected readonly SoundPlayerNode WinSound;
        protected readonly List<int> _bonusIcons;

        public BonusLineAction(IReelEngine engine, List<List<int>> viewReels, IEnumerable<Line> winLines, ILineModel lineModel,
            IReelsLinesObject lineRenderer, ISpinConfig config, string animation, SoundPlayerNode winSound, List<int> bonusIcons)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation)
        {
            WinSound = winSound;
            _bonusIcons = bonusIcons ?? new List<int>();
        }

        protected override AbstractIntervalAction Build()
        {
            var actions = new List<AbstractIntervalAction> { ActionPlans.Sounds.Play(WinSound) };
            if (WinLines.Any(line => line.LineIndex != 0))
            {
                actions.Add(AllLinesBlinkAction());
            }

            actions.Add(ActionPlans.Sounds.Stop(WinSound));
            actions.Add(new SingleLineSoundBlinkAction(Engine, WinLines, CreateAnimationItem(), Enumerable.Empty<int>(), null, LineModel,
                LineRenderer, Config, Animation));
            return new SequenceInterval(actions);
        }

        /// <summary>The win lines at once, their icons animated.</summary>
        protected virtual AbstractIntervalAction AllLinesBlinkAction() => AllLineBlinkAction(false);

        /// <summary>The bonus icons of the win lines of LineIndex 0 (all their icons when no bonus icon is named), framed in yellow.</summary>
        protected virtual AnimationLinesDataItem CreateAnimationItem()
        {
            var item = new AnimationLinesDataItem();
            var positions = WinLines.Where(line => line.LineIndex == 0).SelectMany(line => line.IconsIndexes).Distinct();
            foreach (var icon in positions.Select(GetIconInfo))
            {
                if (_bonusIcons.Count > 0 && !_bonusIcons.Contains(icon.DrawableIndex))
                {
                    continue;
                }

                item.IconsBatch.Add(icon);
                if (LineModel != null) // a slot that makes no line model (321's) draws no lines
                    item.LinesBatch.Add(new ColoringLine(Color.Yellow, LineModel.GetSymbolBoundLine(icon.GetPosition(ReelCount)).Line));
            }

            return item;
        }
    }
}
