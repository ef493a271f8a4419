/*
 * Builds one sequence that shows every win at once. It collects each distinct win icon and keeps
 * the animated ones, then starts their "repeated" animation. A scale blink runs on the target node
 * for as long as the longest of those animations, and then all the animations are stopped.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Slot.Actions.Scale
{
    /// <summary>
    /// Every win icon at once plays its "repeated" animation while the node scales (blinks) for as long as the longest of them.
    /// </summary>
    public class AllScaleBlinkAction : BaseWinScaleAction
    {
        private const string RepeatedAnimation = "repeated";

        public AllScaleBlinkAction(IReelEngine engine, List<Line> winLines, List<List<int>> viewReels, ISpinConfig config,
            SoundPlayerNode winSound, AbstractNode objectToScale)
            : base(engine, winLines, viewReels, config, winSound, objectToScale)
        {
        }

        protected override AbstractIntervalAction Build()
        {
            if (WinLines.Count == 0)
            {
                return new EmptyIntervalAction();
            }

            var icons = GetAllWinIcons().IconsBatch.Where(icon => icon.IsAnimated).ToList();
            // Example: animations of 800 ms and 1200 ms give 1200. An icon whose model or
            // animation is missing counts as 0, and with no icons DefaultIfEmpty keeps Max from
            // throwing and yields 0.
            var duration = icons
                .Select(icon => Engine.IconModel.Icon(icon.DrawableIndex, true)?.GetAnimation(RepeatedAnimation)?.DurationInMilliseconds ?? 0f)
                .DefaultIfEmpty(0f).Max();

            var actions = new List<AbstractIntervalAction>();
            actions.AddRange(icons.Select(icon => ActionPlans.Line.StartAnimationOnIcon(Engine, icon.Reel, icon.Line, RepeatedAnimation)));
            var scaleAction = new ScaleBlinkAction(ObjectToScale, Config.ScaleEffectDelta, Config.ScaleEffectFreezeCoef, duration, Config.BlinkIterations);
            // With a positive duration the blink is wrapped to last that duration; with 0 the
            // blink runs on its own timing.
            actions.Add(duration > 0 ? new TimedIntervalAction(scaleAction, duration) : (AbstractIntervalAction)scaleAction);
            actions.AddRange(icons.Select(icon => ActionPlans.Line.StopAnimationOnIcon(Engine, icon.Reel, icon.Line, RepeatedAnimation)));
            return new SequenceInterval(actions);
        }

        /// <summary>The icons of every win line, each once.</summary>
        protected AnimationScaleDataItem GetAllWinIcons()
        {
            var item = new AnimationScaleDataItem();
            item.IconsBatch.AddRange(WinLines.SelectMany(line => line.IconsIndexes).Distinct().Select(GetIconInfo));
            return item;
        }
    }
}
