/*
 * Registers this slot's two reel engines, regular and free spins, with the multi-mode switcher
 * base. Each activation controller pairs an engine index from the config with the scene nodes
 * found for that index and that engine's reel array. A later switch by index can then show one set
 * and hide the other.
 */
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon.Slot277.Switcher;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot277.SlotSwitcher
{
    public class Slot277SlotSwitcher : MultiModeSlotSwitcherBase
    {
        private readonly Slot277SlotSwitcherConfig _switcherConfig;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IMultiReelEngine _reelEngines;

        public Slot277SlotSwitcher(
            Slot277SlotSwitcherConfig switcherConfig,
            ISlotSceneProvider slotSceneProvider,
            IMultiReelEngine reelEngines)
        {
            _switcherConfig = switcherConfig;
            _slotSceneProvider = slotSceneProvider;
            _reelEngines = reelEngines;
        }

        public override void Initialize()
        {
            // The regular engine is added first and the free spins engine second, and both use the
            // same "show" and "hide" strings.
            ActivationControllers.Add(new SlotActivationController(
                _switcherConfig.RegularEngineIndex,
                GetSlotObjects(_switcherConfig.RegularEngineIndex),
                _reelEngines.ReelEngines[_switcherConfig.RegularEngineIndex].GetArray(),
                "show",
                "hide"));

            ActivationControllers.Add(new SlotActivationController(
                _switcherConfig.FreeSpinsEngineIndex,
                GetSlotObjects(_switcherConfig.FreeSpinsEngineIndex),
                _reelEngines.ReelEngines[_switcherConfig.FreeSpinsEngineIndex].GetArray(),
                "show",
                "hide"));
        }

        private ControlNode[] GetSlotObjects(int engineIndex)
        {
            // The config pattern is formatted with the index, so when the index is 1 the {0}
            // placeholder becomes 1. This gives one scene id per engine.
            var slotObjectName = string.Format(_switcherConfig.SlotObjectNamePattern, engineIndex);
            return _slotSceneProvider.SlotScene.FindById<ControlNode>(slotObjectName).GetArray();
        }
    }
}
