using TelmeRia.Core;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot354.Features.IconMovement
{
    /// <summary>
    /// Moves the re-spins' sticky icons over the reels, in the container the re-spin module names ("sticky_holder"),
    /// leaving the empty icon (34) on the reel under an icon it takes away.
    /// </summary>
    public class Slot354ReelsAreaIconMovementController : ReelsAreaIconMovementController
    {
        public Slot354ReelsAreaIconMovementController(IFramePulse framePulse,
            IReelEngine reelEngine,
            ISlotSceneProvider slotSceneProvider,
            string containerName,
            int emptyIconId)
            : base(framePulse, reelEngine, slotSceneProvider, containerName, emptyIconId)
        {
        }
    }
}
