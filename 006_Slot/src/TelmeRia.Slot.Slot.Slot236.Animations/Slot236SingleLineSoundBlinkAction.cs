/*
 * Sound variant of the single-line blink with the same controller override. Cells held by the
 * overlapping-icons controller animate their entity directly, and other cells use
 * SingleLineSoundBlinkAction. Unlike Slot236SingleLineBlinkAction, the controller path plays
 * _singleAnimName instead of Animation.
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
using ReelsEngine.EntityTools;
using System.Collections.Generic;
using ReelsEngine;
using TelmeRia.Core.Sounds;

namespace TelmeRia.Slot.Slot.Slot236.Animations
{
    internal class Slot236SingleLineSoundBlinkAction : SingleLineSoundBlinkAction
    {
        private readonly Shared.Slot.ReelEngineTools.ReelEngineOverlappingIconsController _controller;

        public Slot236SingleLineSoundBlinkAction(IReelEngine engine, IEnumerable<Line> winLines,
            ILineModel lineModel, IReelsLinesObject lineRenderer, ISpinConfig config, string animation,
            AnimationLinesDataItem animationData, IEnumerable<int> wildIcons,
            Shared.Slot.ReelEngineTools.ReelEngineOverlappingIconsController controller,
            string singleAnimName = null) : base(engine, winLines, animationData, wildIcons, lineModel: lineModel, lineRenderer: lineRenderer, config: config, animation: animation, singleAnimName: singleAnimName)
        {
            _controller = controller;
        }

        /// <summary>
        /// The entity is resolved when this action is created. The lambda later runs on that
        /// captured entity with the base's _singleAnimName.
        /// </summary>
        protected override AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex)
        {
            if (_controller.TryGet(reelIndex, lineIndex, out var entity))
            {
                return new FuncIntervalAction(() => {
                    Engine.StartAnimation(entity, _singleAnimName); 
                });
            }

            return base.StartAnimationOnIcon(reelIndex, lineIndex);
        }

        /// <summary>
        /// Same lookup as StartAnimationOnIcon, so a cell the controller maps at build time gets
        /// its entity stopped with _singleAnimName.
        /// </summary>
        protected override AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex)
        {
            if (_controller.TryGet(reelIndex, lineIndex, out var entity))
            {
                return new FuncIntervalAction(() => {
                    Engine.StopAnimation(entity, _singleAnimName); 
                });
            }

            return base.StopAnimationOnIcon(reelIndex, lineIndex);
        }
    }
}
