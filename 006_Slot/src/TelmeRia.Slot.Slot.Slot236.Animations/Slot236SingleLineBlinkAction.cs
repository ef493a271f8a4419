/*
 * Single-line blink that starts and stops the icon animation directly on entities held by the
 * overlapping-icons controller. For cells the controller does not hold, it falls back to
 * SingleLineBlinkAction.
 */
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
using System.Collections.Generic;
using ReelsEngine.EntityTools;

namespace TelmeRia.Slot.Slot.Slot236.Animations
{
    internal class Slot236SingleLineBlinkAction : SingleLineBlinkAction
    {
        private readonly Shared.Slot.ReelEngineTools.ReelEngineOverlappingIconsController _controller;

        public Slot236SingleLineBlinkAction(IReelEngine engine, IEnumerable<Line> winLines, ILineModel lineModel,
            IReelsLinesObject lineRenderer, ISpinConfig config, string animation, AnimationLinesDataItem animationData,
            Shared.Slot.ReelEngineTools.ReelEngineOverlappingIconsController controller, string singleAnimName = null)
            : base(engine, winLines, lineModel, lineRenderer, config, animation, animationData, singleAnimName)
        {
            _controller = controller;
        }

        /// <summary>
        /// The entity is looked up when this action is built, not when it runs. The lambda keeps
        /// the entity found at build time.
        /// </summary>
        protected override AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex)
        {
            if (_controller.TryGet(reelIndex, lineIndex, out var entity))
            {
                // Wrapping the call in FuncIntervalAction lets it be sequenced like the base
                // actions. It plays the Animation name given to the constructor.
                return new FuncIntervalAction(() => {
                    Engine.StartAnimation(entity, Animation); 
                });
            }
            
            return base.StartAnimationOnIcon(reelIndex, lineIndex);
        }

        /// <summary>
        /// Mirrors StartAnimationOnIcon with its own lookup. Each stop targets whatever entity the
        /// controller maps to the cell when the stop action is built.
        /// </summary>
        protected override AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex)
        {
            if (_controller.TryGet(reelIndex, lineIndex, out var entity))
            {
                return new FuncIntervalAction(() => {
                    Engine.StopAnimation(entity, Animation); 
                });
            }

            return base.StopAnimationOnIcon(reelIndex, lineIndex);
        }
    }
}
