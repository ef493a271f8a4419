using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Actions.Scale
{
    /// <summary>
    /// The win of a spin that brings the bonus game, with the scale effect: with the win sound, the pay lines (if any)
    /// show at once, then the bonus icons of the win lines of LineIndex 0 are animated with their sound.
    /// </summary>
    internal class BonusScaleAction : BaseAnimWinScaleAction
    {
        protected readonly List<int> BonusIcons;

        public BonusScaleAction(IReelEngine engine, List<List<int>> viewReels, List<Line> winLines, ISpinConfig config,
            string animation, SoundPlayerNode winSound, List<int> bonusIcons, AbstractNode objectToScale)
            : base(engine, winLines, viewReels, config, winSound, animation, objectToScale)
        {
            BonusIcons = bonusIcons ?? new List<int>();
        }

        protected override AbstractIntervalAction Build()
        {
            var actions = new List<AbstractIntervalAction> { new PlaySoundAction(WinSound) };
            if (WinLines.Any(line => line.LineIndex != 0))
            {
                actions.Add(AllLinesBlinkAction());
            }

            actions.Add(new StopSoundAction(WinSound));
            actions.Add(new SingleScaleSoundBlinkAction(Engine, WinLines, Config, Animation, CreateAnimationItem(), new int[0], ObjectToScale));
            return new SeriesAction(actions);
        }

        protected virtual AbstractIntervalAction AllLinesBlinkAction()
        {
            return new AllScaleBlinkAction(Engine, WinLines, ViewReels, Config, WinSound, ObjectToScale);
        }

        /// <summary>The bonus icons of the win lines of LineIndex 0 (all their icons when no bonus icon is named).</summary>
        protected virtual AnimationScaleDataItem CreateAnimationItem()
        {
            var item = new AnimationScaleDataItem();
            var positions = WinLines.Where(line => line.LineIndex == 0).SelectMany(line => line.IconsIndexes).Distinct();
            foreach (var icon in positions.Select(GetIconInfo))
            {
                if (BonusIcons.Count > 0 && !BonusIcons.Contains(icon.DrawableIndex))
                {
                    continue;
                }

                item.IconsBatch.Add(icon);
            }

            return item;
        }
    }
}
