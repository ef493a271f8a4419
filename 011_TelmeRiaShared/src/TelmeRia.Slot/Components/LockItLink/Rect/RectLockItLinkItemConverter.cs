using System.Linq;
using Monosyne;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Components.LockItLink.Rect
{
    /// <summary>
    /// A server lock-it-link stack (its cells' positions, counted row by row over reelCount reels) as the rectangle
    /// of cells it covers.
    /// </summary>
    public class RectLockItLinkItemConverter : IStackItemConverter<RectLockItLinkStackItem>
    {
        private readonly int _reelCount;

        public RectLockItLinkItemConverter(int reelCount)
        {
            _reelCount = reelCount;
        }

        public RectLockItLinkStackItem Convert(LockItLinkStackItem source)
        {
            var xs = source.positions.Select(p => p % _reelCount).ToList();
            var ys = source.positions.Select(p => p / _reelCount).ToList();

            return new RectLockItLinkStackItem
            {
                Bounds = new Rectangle(xs.Min(), ys.Min(), xs.Max() - xs.Min() + 1, ys.Max() - ys.Min() + 1),
                Positions = source.positions.ToList(),
                Reward = source.reward,
            };
        }
    }
}
