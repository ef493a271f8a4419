using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot245
{
    /// <summary>
    /// Moves slot 245's fallen icons over the re-spins' field (the first engine of the re-spins slot mode), in the
    /// container the module names ("tetris_holder"), leaving the empty icon on the reel under an icon it takes away.
    /// </summary>
    public class Slot245ReelsAreaIconMovementController : ReelsAreaIconMovementController
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotSwitcherModesEngineConfig _switcherConfig;

        private IReelEngine RespinEngine =>
            _multiReelEngine.ReelEngines[_switcherConfig.GetModeEngineIndexes(_switcherConfig.RespinSlotMode).First()];

        public Slot245ReelsAreaIconMovementController(IFramePulse framePulse,
            IReelEngine reelEngine,
            IMultiReelEngine multiReelEngine,
            ISlotSceneProvider slotSceneProvider,
            ISlotSwitcherModesEngineConfig switcherConfig,
            string containerName,
            int emptyIconId)
            : base(framePulse, reelEngine, slotSceneProvider, containerName, emptyIconId)
        {
            _multiReelEngine = multiReelEngine;
            _switcherConfig = switcherConfig;
        }

        protected override Vector2D GetIconPosition(Point target)
        {
            return RespinEngine.GetIconPositionOnReels(target);
        }

        protected override int GetIconId(Point position)
        {
            return RespinEngine.GetStopedIconIndex(position.X, position.Y);
        }

        protected override AbstractIntervalAction GetSetIconAction(Point position, int iconId)
        {
            return new FuncIntervalAction(() => RespinEngine.SetIconId(position.X, position.Y, iconId), true);
        }
    }
}
