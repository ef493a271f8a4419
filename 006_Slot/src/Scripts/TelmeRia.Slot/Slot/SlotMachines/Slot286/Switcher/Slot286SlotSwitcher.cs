/*
 * Builds one activation controller per engine size, linking scene object slot_i with reel engine
 * i. It switches modes by deactivating every other controller before activating the chosen one.
 */
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot286.Switcher
{
    public class Slot286SlotSwitcher : MultiModeSlotSwitcherBase
    {
        private readonly IMultiReelEngine _reelEngines;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly Slot286SwitcherConfig _switcherConfig;

        public Slot286SlotSwitcher(ISlotSceneProvider sceneProvider, IMultiReelEngine reelEngines, Slot286SwitcherConfig switcherConfig)
        {
            _sceneProvider = sceneProvider;
            _reelEngines = reelEngines;
            _switcherConfig = switcherConfig;
        }

        public override void Initialize()
        {
            // Initialize must run before Switch, since Switch acts only on the controllers added
            // here; calling it twice adds duplicates.
            for (var i = 0; i < _switcherConfig.EngineSizesCount; i++)
            {
                var slotObjectName = string.Format(_switcherConfig.SlotObjectNamePattern, i);
                var slots = _sceneProvider.SlotScene.FindById<ControlNode>(slotObjectName).GetArray();
                ActivationControllers.Add(new SlotActivationController(i, slots, _reelEngines.ReelEngines[i].GetArray(), "show", "default"));
            }
        }

        public override void Switch(int mode)
        {
            ActivationControllers
                .Where(x => x.Mode != mode)
                .ForEach(x => x.Deactivate());

            ActivationControllers.Where(x => x.Mode == mode).ForEach(x => x.Activate());

            // CurrentMode is set even if no controller matches; for example, mode 9 with eight
            // sizes deactivates all controllers and records 9.
            CurrentMode = mode;
        }
    }
}
