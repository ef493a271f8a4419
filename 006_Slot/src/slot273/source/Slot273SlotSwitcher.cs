/*
 * Builds one activation controller per slot mode: a regular-mode controller first, then one for
 * each free-spin mode. Each mode finds its views by formatting the configured name pattern with
 * the mode index. It pairs them with the reel engines stored at that same index. The regular
 * controller uses "default" and "hide" states, and each free-spin controller uses "show" and
 * "default".
 */
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Regular;
using TelmeRia.Shared.Slot.SlotCommon.Slot273.Switcher;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot273.SlotSwitcher {
    public class Slot273SlotSwitcher : MultiModeSlotSwitcherBase {
        private readonly IMultiReelEngine _reelEngines;
        private readonly Shared.Slot.SlotCommon.Slot273.Regular.Slot273RegularConfig _regularConfig;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly Shared.Slot.SlotCommon.Slot273.Switcher.Slot273SwitcherConfig _switcherConfig;

        public Slot273SlotSwitcher(
            ISlotSceneProvider sceneProvider,
            IMultiReelEngine reelEngines,
            Shared.Slot.SlotCommon.Slot273.Regular.Slot273RegularConfig regularConfig,
            Shared.Slot.SlotCommon.Slot273.Switcher.Slot273SwitcherConfig switcherConfig) {
            _sceneProvider = sceneProvider;
            _reelEngines = reelEngines;
            _regularConfig = regularConfig;
            _switcherConfig = switcherConfig;
        }

        public override void Initialize() {
            // The regular engine index serves as the pattern argument, the controller id and the
            // reel-engine index, so all three must agree.
            var nameRegular = string.Format(_switcherConfig.SlotObjectNamePattern, _regularConfig.RegularEngineIndex);
            var regularViews = _sceneProvider.SlotScene.FindById<ControlNode>(nameRegular).GetArray();

            ActivationControllers.Add(new SlotActivationController(
                                          _regularConfig.RegularEngineIndex, regularViews,
                                          _reelEngines.ReelEngines[_regularConfig.RegularEngineIndex].GetArray(), "default",
                                          "hide"));

            // The range is inclusive at both ends. For example, a FreeSpinSlotMode of 1 and a
            // FreeSpinSizesCount of 4 give modes 1, 2, 3 and 4, adding four controllers after the
            // regular one. Each index must exist both as a scene node name and as a position in
            // ReelEngines.
            for(int i = _switcherConfig.FreeSpinSlotMode; i <= _switcherConfig.FreeSpinSizesCount; i++) {
                var name = string.Format(_switcherConfig.SlotObjectNamePattern, i);
                var views = _sceneProvider.SlotScene.FindById<ControlNode>(name).GetArray();
                ActivationControllers.Add(new SlotActivationController(i, views, _reelEngines.ReelEngines[i].GetArray(),
                                                                       "show", "default"));
            }
        }
    }
}
