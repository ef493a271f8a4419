/*
 * Blinks the icons of one line when each cell of the line is driven by its own reel engine. For
 * each reel and line index, Slot355ReelEngineHelper picks the engine, and the entity that engine
 * reports as stopped at (0, 0) is the icon animated. Start and stop are wrapped in
 * FuncIntervalAction, so the engine lookup happens when the action runs, not when it is built. The
 * animation name comes from the base Animation property.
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
using Monosyne.Entities;

namespace TelmeRia.Slot.Slot.Slot355.Animations
{
    internal class Slot355SingleLineBlinkAction : SingleLineBlinkAction
    {
        private readonly Slot355ReelEngineHelper _reelEngineHelper;
        
        public Slot355SingleLineBlinkAction(Slot355ReelEngineHelper reelEngineHelper,
                                            IReelEngine engine,
                                            IEnumerable<Line> winLines,
                                            ILineModel lineModel,
                                            IReelsLinesObject lineRenderer,
                                            ISpinConfig config,
                                            string animation,
                                            AnimationLinesDataItem animationData,
                                            string singleAnimName = null)
            : base(engine, winLines, lineModel, lineRenderer, config, animation, animationData, singleAnimName)
        {
            _reelEngineHelper = reelEngineHelper;
        }
        /// <summary>
        /// Called by the base blink logic once per icon on the line.
        /// </summary>
        protected override AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex) =>
            new FuncIntervalAction(
                () =>
                {
                    // The engine is resolved inside the lambda, so whatever the helper returns at
                    // run time is used.
                    var engine = _reelEngineHelper.GetEngine(reelIndex, lineIndex);
                    var entity = engine.GetStopedEntity(0, 0);
                    // An empty cell has nothing to animate. The action simply completes instead of
                    // passing null to the engine.
                    if (entity == null)
                    {
                        return;
                    }

                    // The third argument is left null.
                    engine.StartAnimation(entity, Animation, null);
                },
                true);
        
        /// <summary>
        /// Mirrors the start step with the same lookup and null guard, so stopping an empty cell
        /// does nothing.
        /// </summary>
        protected override AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex) =>
            new FuncIntervalAction(
                () =>
                {
                    var engine = _reelEngineHelper.GetEngine(reelIndex, lineIndex);
                    var entity = engine.GetStopedEntity(0, 0);
                    if (entity == null)
                    {
                        return;
                    }

                    engine.StopAnimation(entity, Animation);
                },
                true);
    }
}
