/*
 * Single-line blink that starts the animation on every animated icon of the line at once. It then
 * waits for the longest of those icons' single animations and stops them all, with the three
 * phases built as one series of actions.
 */
namespace TelmeRia.Slot.Slot.Slot377.Animations;

using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using System.Collections.Generic;
using Slots.Common.Utils;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Actions.Sounds;

class Slot377SingleLineBlinkAction : SingleLineBlinkAction
{
    public Slot377SingleLineBlinkAction(IReelEngine engine, IEnumerable<Line> winLines, ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation, AnimationLinesDataItem animationData, string? singleAnimName = null) : base(engine, winLines, lineModel, lineRenderer, config, animation, animationData, singleAnimName)
    {

    }

    protected override AbstractIntervalAction CreateLineAnimation()
    {
        List<AbstractIntervalAction> animAllIconsAction = new List<AbstractIntervalAction>();
        List<AbstractIntervalAction> animStopIconsAction = new List<AbstractIntervalAction>();

        // The wait length is built up over the loop below.
        float durationMilliseconds = 0f;

        foreach (var icon in _animationData.IconsBatch)
        {
            if (icon.IsAnimated)
            {
                // The wait becomes the longest animation named _singleAnimName among the animated
                // icons' models; icons lasting 800 and 1200 milliseconds give a 1200 wait.
                durationMilliseconds = System.Math.Max(durationMilliseconds, Engine.IconModel.Icon(icon.DrawableIndex, true, 0).GetAnimation(_singleAnimName).DurationInMilliseconds);

                animAllIconsAction.Add(StartAnimationOnIcon(icon.Reel, icon.Line));
                animStopIconsAction.Add(StopAnimationOnIcon(icon.Reel, icon.Line));
            }
        }

        // With no animated icons, or only zero-length animations, the series holds just a zero
        // wait.
        animAllIconsAction.Add(durationMilliseconds > 0f ? new EmptyIntervalAction(durationMilliseconds) : new EmptyIntervalAction(0));
        // Stop actions are added after the wait, so every icon stops at the same point.
        animAllIconsAction.AddRange(animStopIconsAction);

        return new SeriesAction(animAllIconsAction);
    }
}
