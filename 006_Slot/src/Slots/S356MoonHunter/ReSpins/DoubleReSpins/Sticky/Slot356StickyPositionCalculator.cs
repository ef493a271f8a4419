/*
 * Turns a sticky icon's grid index into a horizontal offset. It uses a symbol size taken from the
 * left double respins slot's lines holder, whose width is split into four icons. The scene lookup
 * and the size are both lazy, so the scene is read only on the first CalculatePosition call.
 */
using System;
using System.Linq;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Sticky
{
    public class Slot356StickyPositionCalculator : ISlotStickyPositionCalculator
    {
        private const int IconsCount = 4;
        private readonly Lazy<Size> _symbolSize;

        public Slot356StickyPositionCalculator(ISlotSceneProvider sceneProvider, Slot356SlotSwitcherConfig config)
        {
            // The left slot's first engine index from the switcher config names the node
            // "lines_holder_{index}".
            var reelEngineIdLeft = config.GetModeEngineIndexes(config.DoubleReSpinsSlotLeftId).First();
            var leftSlotLinesHolder = new Lazy<ContainerNode>(() =>
                sceneProvider.SlotScene.FindById<ContainerNode>($"lines_holder_{reelEngineIdLeft}"));

            // Width is the holder's width divided by 4; height is the holder's full height.
            _symbolSize = new Lazy<Size>(() => new Size(
                leftSlotLinesHolder.Value.BoundingRect.Width / IconsCount,
                leftSlotLinesHolder.Value.BoundingRect.Height
            ));
        }

        public Vector2D CalculatePosition(Point iconIndex)
        {
            // X up to 4 maps to X times the width. A larger X is shifted down by 5: with width
            // 100, X = 2 gives 200, X = 5 gives 0 and X = 7 gives 200. Y is always 0.
            return new Vector2D(iconIndex.X <= IconsCount
                ? iconIndex.X * _symbolSize.Value.Width
                : (iconIndex.X - IconsCount - 1) * _symbolSize.Value.Width, 0);
        }
    }
}
