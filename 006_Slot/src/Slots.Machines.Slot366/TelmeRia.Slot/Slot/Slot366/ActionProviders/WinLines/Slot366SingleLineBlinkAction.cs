/*
 * Builds the timeline shown when a single winning line is highlighted in this slot. Animated icons
 * on the line start their single animation, the line drawings are added and blinked, then the icon
 * animations are stopped and the lines cleared. The blink is stretched to the longest icon
 * animation found, so the flashing covers it.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot366.ActionProviders.WinLines
{
    internal class Slot366SingleLineBlinkAction : SingleLineBlinkAction
    {
        public Slot366SingleLineBlinkAction(IReelEngine engine, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation, AnimationLinesDataItem animationData, string singleAnimName = null) : base(engine, winLines, lineModel, lineRenderer, config, animation, animationData, singleAnimName)
        {
        }

        protected override AbstractIntervalAction CreateLineAnimation()
        {
            var actions = new List<AbstractIntervalAction>();
            var ret = new List<AbstractIntervalAction>();
            var maxDuration = 0.0f;
            // The blink is built up front and then used either bare or wrapped in a
            // TimedIntervalAction below, depending on whether any animated icon was found.
            AbstractIntervalAction animFlashAction = new LineBlinkAction(LineRenderer, Config.BlinkDuration, Config.BlinkIterations, false);
            foreach (var iconData in _animationData.IconsBatch)
            {
                if (iconData.IsAnimated)
                {
                    var sticky = Engine.IconModel.Icon(iconData.DrawableIndex, true);
                    // Keeps the longest single-animation duration among animated icons; for
                    // example, icons of 800 and 1200 leave maxDuration at 1200.
                    var dur = sticky.GetAnimation(_singleAnimName).DurationInMilliseconds;
                    if (dur > maxDuration)
                    {
                        maxDuration = dur;
                    }

                    actions.Add(StartAnimationOnIcon(iconData.Reel, iconData.Line));
                    // Stop actions are gathered in their own list so they are appended only after
                    // the blink, in the same order the icons were started.
                    ret.Add(StopAnimationOnIcon(iconData.Reel, iconData.Line));
                }
            }

            actions.Add(AddDrawableLines(_animationData.LinesBatch));
            // With no animated icons maxDuration stays 0, and the plain blink runs with its
            // configured duration and iteration count.
            actions.Add(maxDuration > 0 ? new TimedIntervalAction(animFlashAction, maxDuration) : animFlashAction);

            actions.AddRange(ret);

            actions.Add(new ClearLinesAction(LineRenderer));
            return new SeriesAction(actions);
        }
    }
}
