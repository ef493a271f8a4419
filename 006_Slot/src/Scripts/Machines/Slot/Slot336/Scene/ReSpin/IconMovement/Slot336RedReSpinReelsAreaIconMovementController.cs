/*
 * Shifts icon positions for a red re-spin reel area that is wider than the configured reel count.
 * Columns below ReelCount keep the base position. Columns at or beyond it are moved right by the
 * scaled width of the offset holder node.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot336.Configs;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.IconMovement
{
    [UsedImplicitly]
    public class Slot336RedReSpinReelsAreaIconMovementController : ReelsAreaIconMovementController
    {
        private readonly ISlot336SlotConfig _slotConfig;
        private readonly Lazy<ContainerNode> _gameFieldHolderOffSet;
        
        public Slot336RedReSpinReelsAreaIconMovementController(IFramePulse framePulse, IReelEngine reelEngine, ISlotSceneProvider slotSceneProvider,
            string containerName, ISlot336SlotConfig slotConfig, int emptyIconId) : base(framePulse, reelEngine, slotSceneProvider, containerName, emptyIconId)
        {
            _slotConfig = slotConfig;
            _gameFieldHolderOffSet = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("sticky_holder_red_offset"));
        }

        protected override Vector2D GetIconPosition(Point iconIndex)
        {
            var standardGameFieldIconPositions = base.GetIconPosition(iconIndex);
            // For example, with ReelCount 5, a holder width of 400 and ScaleX 0.5, column 6 moves
            // right by 200 and column 3 stays put. The y offset is always 0.
            var holderOffset = iconIndex.X < _slotConfig.ReelCount ? Vector2D.Zero : new Vector2D(_gameFieldHolderOffSet.Value.BoundingRect.Width * _gameFieldHolderOffSet.Value.TransformModel.ScaleX, 0f);
            return standardGameFieldIconPositions + holderOffset;
        }
    }
}
