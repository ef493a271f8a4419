/*
 * Computes the screen position of an icon in the respin grid. It takes the reel engine's own
 * position for the icon and adds offsets measured from two scene containers. Both containers are
 * looked up lazily on the first GetIconPosition call, so the slot scene must hold them by then,
 * not at construction.
 */
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Scene.V3;
using System;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Sticky
{
    public class Slot366ReelsAreaIconMovementPositionProvider : ISlot366ReelsAreaIconMovementPositionProvider
    {
        private readonly IGraphicsSlotParams _slotParams;

        private readonly Lazy<ContainerNode> _gameFieldHolderHorizontalOffSet;
        private readonly Lazy<ContainerNode> _gameFieldHolderVerticaOffSet;
        private readonly IMultiReelEngine _multiReelEngine;
        public Slot366ReelsAreaIconMovementPositionProvider(ISlotSceneProvider slotSceneProvider, IGraphicsSlotParams slotParams,IMultiReelEngine multiReelEngine)
        {
            _slotParams = slotParams;
            _multiReelEngine = multiReelEngine;
            _gameFieldHolderHorizontalOffSet = new Lazy<ContainerNode>(()=>slotSceneProvider.SlotScene.FindById<ContainerNode>("sticky_holder_red_offset"));
            _gameFieldHolderVerticaOffSet = new Lazy<ContainerNode>(()=>slotSceneProvider.SlotScene.FindById<ContainerNode>("sticky_holder_red_offset_vertical"));
        }
        public Vector2D GetIconPosition(Point iconIndex)
        {
            var sciLines = 5;
            // Row Y is read from engine 5 + Y, so row 2 uses engine 7. The full index, reel and
            // row, is passed to that engine.
            var iconPosition =  _multiReelEngine.ReelEngines[sciLines + iconIndex.Y].GetIconPositionOnReels(iconIndex);
            // Rows stack by one scaled container height each: row 0 gets no vertical shift, and
            // row 2 gets twice Height times ScaleY.
            var verticalOffSet = _gameFieldHolderVerticaOffSet.Value.BoundingRect.Height *
                                _gameFieldHolderVerticaOffSet.Value.TransformModel.ScaleY * iconIndex.Y;
            // Reels at or past ReelCount lie in a second block and also shift horizontally by the
            // container's Width times ScaleX.
            var offSet = iconIndex.X < _slotParams.ReelCount
                ? new Vector2D(0, verticalOffSet)
                : new Vector2D(_gameFieldHolderHorizontalOffSet.Value.BoundingRect.Width *
                              _gameFieldHolderHorizontalOffSet.Value.TransformModel.ScaleX, verticalOffSet);
            return iconPosition + offSet;
        }
    }
}
