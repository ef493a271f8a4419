using TelmeRia.Core;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Scene;
using Monosyne;

namespace TelmeRia.Shared.Slot.Components.MovableIcons
{
    /// <summary>
    /// Keeps icons in a container of the slot scene as <see cref="ReelsAreaIconMovementController"/> does, but places
    /// them where its <see cref="ISlotStickyPositionCalculator"/> says (e.g. on a one-line respins reel engine).
    /// </summary>
    public class ReelsAreaIconMovementWithCalculatorController : ReelsAreaIconMovementController
    {
        private readonly ISlotStickyPositionCalculator _positionCalculator;

        public ReelsAreaIconMovementWithCalculatorController(IFramePulse framePulse, IReelEngine reelEngine, ISlotSceneProvider slotSceneProvider,
            ISlotStickyPositionCalculator positionCalculator, string containerName, int emptyIconId)
            : base(framePulse, reelEngine, slotSceneProvider, containerName, emptyIconId)
        {
            _positionCalculator = positionCalculator;
        }

        protected override Vector2D GetIconPosition(Point target)
        {
            return _positionCalculator.CalculatePosition(target);
        }
    }
}
