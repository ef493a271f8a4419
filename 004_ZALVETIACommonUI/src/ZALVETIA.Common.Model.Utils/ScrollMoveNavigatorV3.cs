using System;
using Monosyne;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.Model.Utils
{
    /// <summary>Scrolls a scroll area a step (an item's size) at a time, forwards or back: one step for None/One,
    /// the given number for Two/Five, to the end of the content for ToEnd; never past the content's edges.</summary>
    public class ScrollMoveNavigatorV3
    {
        private readonly ScrollAreaNode _scrollArea;
        private readonly Size _step;

        public ScrollMoveNavigatorV3(ScrollAreaNode scrollArea, Size step)
        {
            _scrollArea = scrollArea;
            _step = step;
        }

        public void GoToNext(ScrollMoveType moveType) => Move(StepsOf(moveType));

        public void GoToPrevious(ScrollMoveType moveType) => Move(-StepsOf(moveType));

        private static int StepsOf(ScrollMoveType moveType)
        {
            switch (moveType)
            {
                case ScrollMoveType.None:
                    return 1;
                case ScrollMoveType.ToEnd:
                    return int.MaxValue / 4;
                default:
                    return (int)moveType;
            }
        }

        private void Move(int steps)
        {
            var offset = _scrollArea.ContentOffset;
            var maxX = Math.Max(0, _scrollArea.ContentSize.Width - _scrollArea.ViewportSize.Width);
            var maxY = Math.Max(0, _scrollArea.ContentSize.Height - _scrollArea.ViewportSize.Height);
            var x = Math.Min(maxX, Math.Max(0f, offset.X + (float)_step.Width * steps));
            var y = Math.Min(maxY, Math.Max(0f, offset.Y + (float)_step.Height * steps));
            _scrollArea.ScrollTo(new Vector2D(x, y));
        }
    }
}
