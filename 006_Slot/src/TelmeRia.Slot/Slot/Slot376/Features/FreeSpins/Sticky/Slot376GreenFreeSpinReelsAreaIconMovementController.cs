using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Sticky
{
    /// <summary>
    /// The sticky icons of the green (extended reels) free spins: placed on the reels of the engine that is active then.
    /// </summary>
    public class Slot376GreenFreeSpinReelsAreaIconMovementController : ReelsAreaIconMovementController
    {
        private readonly IMultiReelEngine _multiReelEngine;

        public Slot376GreenFreeSpinReelsAreaIconMovementController(IMultiReelEngine multiReelEngine, IFramePulse framePulse,
            IReelEngine reelEngine, ISlotSceneProvider slotSceneProvider, string containerName, int emptyIconId)
            : base(framePulse, reelEngine, slotSceneProvider, containerName, emptyIconId)
        {
            _multiReelEngine = multiReelEngine;
        }

        protected override Vector2D GetIconPosition(Point iconIndex)
        {
            var engine = _multiReelEngine.ReelEngines.FirstOrDefault(x => x.Active) ?? _reelEngine;
            return engine.GetIconPositionOnReels(iconIndex);
        }
    }
}
