/*
 * Adapts the generic reels-area icon movement controller to the rhombus reel engine: positions,
 * icon ids and icon writes all go through the rhombus engine, with Point.X as the reel and Point.Y
 * as the line.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot321.ReelEngine
{
    public class RhombusWrapperReelsAreaIconMovementController : ReelsAreaIconMovementController
    {
        private readonly IRhombusReelEngine _rhombusReelEngine;

        public RhombusWrapperReelsAreaIconMovementController(IRhombusReelEngine rhombusReelEngine,
            IFramePulse framePulse,
            IReelEngine reelEngine, ISlotSceneProvider slotSceneProvider,
            string containerName, int emptyIconId) : base(framePulse, reelEngine, slotSceneProvider,
            containerName, emptyIconId)
        {
            _rhombusReelEngine = rhombusReelEngine;
        }

        protected override Vector2D GetIconPosition(Point target)
        {
            return _rhombusReelEngine.GetIconPositionOnReels(target);
        }

        protected override int GetIconId(Point position)
        {
            return _rhombusReelEngine.GetStopedIconIndex(position.X, position.Y);
        }

        /// <summary>
        /// The write is wrapped in an action whose closure captures position and iconId, so the
        /// reel engine is changed only when the action runs, not when it is built.
        /// </summary>
        protected override AbstractIntervalAction GetSetIconAction(Point position, int iconId)
        {
            return new FuncIntervalAction(() => _rhombusReelEngine.SetIconId(position.X, position.Y, iconId), true);
        }
    }
}
