/*
 * Per-reel controller that pairs a frenzy icon with its holder container. It tracks the reel
 * index, the drawable index shown and whether the icon has been collected. The state methods post
 * "default", "loop" or "hide" to the icon's main state machine: "hide" sets the collected flag and
 * "default" clears it. GetRespawnIconAction builds the drop-in animation the icons controller runs
 * on the frame pulse.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Controller.Icon
{
    using System;
    using TelmeRia.Core.BaseGame;
    using Monosyne;
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using Monosyne.Components;
    using Monosyne.Scene.V3;
    using Monosyne.Utils;

    public class CollectableFrenzyIconController : IDisposable
    {
        /// <summary>
        /// Respawn start height relative to the holder; the drop interpolates Y from here to 0.
        /// </summary>
        private const int SpawnOffsetY = -300;
        private readonly ContainerNode _holder;
        private readonly CollectableFrenzyIcon _icon;

        public int ReelIndex { get; }

        public int DrawableIndex { get; private set; }

        public bool IsCollected { get; private set; }

        public AbstractNode Icon => _icon;

        public CollectableFrenzyIconController(ContainerNode holder, CollectableFrenzyIcon icon, int reelIndex)
        {
            _holder = holder;
            _icon = icon;
            ReelIndex = reelIndex;
        }

        /// <summary>
        /// The collected flag and the position are reset along with price and state, so an icon the
        /// collect animation moved away comes back to the holder origin.
        /// </summary>
        public void ResetWithFields(int drawableIndex, long price, string state = "show")
        {
            IsCollected = false;
            DrawableIndex = drawableIndex;
            _icon.ResetPosition();
            _icon.SetPrice(price);
            _icon.SetState(state);
        }

        /// <summary>
        /// Trace: place the icon at (0,-300), switch to "loop", move Y linearly from -300 to 0 over
        /// duration, then set (0,0) so it ends exactly at the origin.
        /// </summary>
        public AbstractIntervalAction GetRespawnIconAction(int duration)
        {
            var start = new FuncIntervalAction(() => _icon.TransformModel.Position = new Vector2D(0, SpawnOffsetY));
            var show = new FuncIntervalAction(SetShowState);
            var show1 = new SequenceInterval(start, show);

            var moveIcon = new InterpolateIntervalAction<float>().WithParameters(
                duration,
                SpawnOffsetY,
                0,
                MathHelper.LinearInterpolation);

            // Only Y changes on each step; the icon keeps its current X.
            moveIcon.ValueChange += yPos =>
                _icon.TransformModel.Position = new Vector2D(_icon.TransformModel.PositionX, yPos);

            var move = new FuncIntervalAction(() => _icon.TransformModel.Position = Vector2D.Zero);

            return new SequenceInterval(show1, moveIcon, move);
        }

        public void SetDefaultState()
        {
            _icon.SetMainState("default");
            IsCollected = false;
        }

        public void SetShowState() => _icon.SetMainState("loop");

        public void SetHideState()
        {
            _icon.SetMainState("hide");
            IsCollected = true;
        }

        /// <summary>
        /// Removes and disposes all holder children, then disposes the icon itself.
        /// </summary>
        public void Dispose()
        {
            _holder.RemoveAllChildren(ComponentRemoveMode.Dispose);
            _icon?.Dispose();
        }
    }
}
