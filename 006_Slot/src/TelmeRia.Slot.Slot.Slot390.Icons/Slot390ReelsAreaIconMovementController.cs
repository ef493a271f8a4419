/*
 * Converts grid points into pixel positions for movable icons, using the reel layout of the respin
 * configuration. A point's x comes from that layout's symbol width and offset, and its y from the
 * symbol height. Points in columns past the configured reel count get an extra horizontal shift
 * equal to the scaled width of a scene node, which places them after the reel area.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using ReelsEngine.Symbols;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot390.Icons
{
    public class Slot390ReelsAreaIconMovementController : ReelsAreaIconMovementController, ISlot390IconMovementController
    {
        /// <summary>
        /// Index into the multi-reel configurations. This layout is used for every position,
        /// whatever the current mode.
        /// </summary>
        private const int RespinConfigId = 2;
        
        private readonly Slot390ParamsConfig _slotConfig;
        private readonly Lazy<ContainerNode> _gameFieldHolderOffSet;
        private readonly Lazy<ContainerNode> _iconHolderOffSet;
        private readonly IMultiReelsConfigs _reelsConfigs;

        public Slot390ReelsAreaIconMovementController(IFramePulse framePulse, IReelEngine reelEngine, ISlotSceneProvider slotSceneProvider,
            string containerName, Slot390ParamsConfig slotConfig, int emptyIconId, IMultiReelsConfigs reelsConfigs)
            : base(framePulse, reelEngine, slotSceneProvider, containerName, emptyIconId)
        {
            _slotConfig = slotConfig;
            _reelsConfigs = reelsConfigs;
            // Lazy delays the scene lookup until a position is first requested, then caches the
            // result. A null is cached too if the node is absent at that moment.
            _gameFieldHolderOffSet = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("sticky_holder_horizontal_offset"));
            _iconHolderOffSet = new Lazy<ContainerNode>(() => slotSceneProvider.SlotScene.FindById<ContainerNode>("sticky_holder_icon_offset"));
        }

        public Vector2D GetIconPositionByPoint(Point position)
        {
            return GetIconPosition(position);
        }

        protected override Vector2D GetIconPosition(Point iconIndex)
        {
            var positionOnReels = GetIconPositionOnReels(iconIndex);  

            // Without the offset node, every point, on the reels or off them, uses the unshifted
            // reel position.
            if (_gameFieldHolderOffSet.Value == null)
                return positionOnReels;

            var gameHoldOffset = new Vector2D(_gameFieldHolderOffSet.Value.BoundingRect.Width * _gameFieldHolderOffSet.Value.TransformModel.ScaleX, 0);
            // Columns 0 to ReelCount-1 are on the reels. For example, with 5 reels, X = 5 gets the
            // holder shift and X = 4 does not.
            var isIconOnReel = iconIndex.X < _slotConfig.ReelCount;
            var offset = isIconOnReel ? Vector2D.Zero : gameHoldOffset;
            return positionOnReels + offset;
        }

        private Vector2D GetIconPositionOnReels(Point iconIndex)
        {
            var reelsConfig = _reelsConfigs.ReelsConfigs[RespinConfigId];
            // Example: X = 2, symbol width 150 and offset 10.4 give ceil(310.4) = 311. Only x is
            // rounded up; y is a plain product of row and symbol height.
            var x = (float)Math.Ceiling(iconIndex.X * reelsConfig.SymbolSize.X + reelsConfig.Offset.X);
            var y = iconIndex.Y * reelsConfig.SymbolSize.Y;
            return new Vector2D(x,y);
        }
    }
}
