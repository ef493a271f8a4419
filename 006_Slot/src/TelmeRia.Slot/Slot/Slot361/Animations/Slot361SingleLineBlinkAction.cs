/*
 * Single-line blink whose icon start and stop steps act on separate reel engines. For each reel
 * and line index, the helper returns an engine, and the animation runs on that engine's entity at
 * position 0,0. Each step is wrapped in a FuncIntervalAction, so the engine lookup and the
 * animation call happen when the action sequence reaches the step, not when the step is built.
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
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot361.Animations
{
    internal class Slot361SingleLineBlinkAction : SingleLineBlinkAction
    {
        /// <summary>
        /// Maps a reel index and line index to the engine that holds that icon.
        /// </summary>
        private readonly Slot361ReelEngineHelper _reelEngineHelper;

        public Slot361SingleLineBlinkAction(IReelEngine engine, IEnumerable<Line> winLines, ILineModel lineModel,
            IReelsLinesObject lineRenderer, ISpinConfig config, string animation,
            AnimationLinesDataItem animationData, Slot361ReelEngineHelper reelEngineHelper, string? singleAnimName=null) :
            base(engine, winLines, lineModel, lineRenderer, config, animation, animationData, singleAnimName)
        {
            _reelEngineHelper = reelEngineHelper;
        }

        protected override AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex)
        {
            return new FuncIntervalAction(() =>
            {
                // The engine is looked up inside the lambda, so it reflects the helper's state at
                // play time.
                var reelEngine = _reelEngineHelper.GetEngine(reelIndex, lineIndex);
                var entity = reelEngine.GetForceStopedEntity(0, 0);
                reelEngine.StartAnimation(entity, Animation);
            }, true);
        }

        protected override AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex)
        {
            return new FuncIntervalAction(() =>
            {
                var reelEngine = _reelEngineHelper.GetEngine(reelIndex, lineIndex);
                var entity = reelEngine.GetForceStopedEntity(0, 0);
                // Stopping is skipped when the engine returns no entity at 0,0.
                if (entity != null)
                {
                    reelEngine.StopAnimation(entity, Animation);
                }
            }, true);
        }
    }
}
