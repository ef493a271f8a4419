/*
 * Adds an animation name to the shared scale win state, plus default per-icon helpers that start
 * or stop that animation by reel and line through the common line action plans.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Slot.Actions.Scale
{
    /// <summary>A scale win action that also plays the win icons' animation.</summary>
    public abstract class BaseAnimWinScaleAction : BaseWinScaleAction
    {
        /// <summary>
        /// Set once in the constructor, so the default start and stop helpers address the same
        /// animation.
        /// </summary>
        protected readonly string Animation;

        protected BaseAnimWinScaleAction(IReelEngine engine, List<Line> winLines, List<List<int>> viewReels, ISpinConfig config,
            SoundPlayerNode winSound, string animation, AbstractNode objectToScale)
            : base(engine, winLines, viewReels, config, winSound, objectToScale)
        {
            Animation = animation;
        }

        /// <summary>
        /// Virtual so a subclass can replace how one icon starts or stops.
        /// </summary>
        protected virtual AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex) =>
            ActionPlans.Line.StartAnimationOnIcon(Engine, reelIndex, lineIndex, Animation);

        protected virtual AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex) =>
            ActionPlans.Line.StopAnimationOnIcon(Engine, reelIndex, lineIndex, Animation);
    }
}
