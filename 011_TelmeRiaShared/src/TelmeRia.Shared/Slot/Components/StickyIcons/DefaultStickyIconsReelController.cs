using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.MultiEngine;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Shared.Slot.Components.StickyIcons
{
    /// <summary>
    /// Sticks icons over one reel engine of a multi-engine slot (one line of a respins grid): the engine's index,
    /// its reel count, the line count of the grid it is a line of (the main game's reels, engine 0), and the movement
    /// controller that places the icons in its holder.
    /// </summary>
    public class DefaultStickyIconsReelController : StickyIconController
    {
        private readonly IMultiReelEngine _multiReelEngine;

        public int EngineIndex { get; }

        public int ReelCount => _multiReelEngine.ReelEngines[EngineIndex].InternalConfig.ReelCount;

        public int GridLineCount => _multiReelEngine.ReelEngines[0].InternalConfig.LineCount;

        public DefaultStickyIconsReelController(int engineIndex, IIconMovementController movementController,
            ISlotUiControlFactory controlFactory, IMultiReelEngine multiReelEngine)
            : base(movementController, controlFactory)
        {
            EngineIndex = engineIndex;
            _multiReelEngine = multiReelEngine;
        }
    }
}
