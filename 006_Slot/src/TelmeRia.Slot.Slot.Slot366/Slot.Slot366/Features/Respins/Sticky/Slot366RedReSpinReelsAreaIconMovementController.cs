/*
 * Subclasses the shared reels-area icon movement controller and overrides GetIconPosition to ask
 * an injected position provider, so icon coordinates come from that provider. All constructor
 * arguments except the provider pass straight to the base class.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Slot.Scene;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Sticky
{
    public class Slot366RedReSpinReelsAreaIconMovementController : ReelsAreaIconMovementController
    {
        private readonly ISlot366ReelsAreaIconMovementPositionProvider _positionProvider;
        public Slot366RedReSpinReelsAreaIconMovementController(ISlot366ReelsAreaIconMovementPositionProvider positionProvider, IFramePulse framePulse, IReelEngine reelEngine, ISlotSceneProvider slotSceneProvider, string containerName, int emptyIconId) : base(framePulse, reelEngine, slotSceneProvider, containerName, emptyIconId)
        {
            _positionProvider = positionProvider;
        }

        /// <summary>
        /// Each position request goes unchanged to the provider, whatever the base class would have
        /// returned.
        /// </summary>
        protected override Vector2D GetIconPosition(Point iconIndex)
        {
            return _positionProvider.GetIconPosition(iconIndex);
        }
    }
}
