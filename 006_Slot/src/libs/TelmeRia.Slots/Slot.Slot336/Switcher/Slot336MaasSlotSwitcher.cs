/*
 * Registers one activation controller per slot mode, each pairing that mode's scene nodes with its
 * reel engines, so that the base switcher can later activate one mode at a time. The four modes
 * are regular, free spin, base respin and red respin, with indexes taken from
 * Slot336SwitcherConfig. Initialize must be called once before any switch, and
 * Slot336MaasModeSwitcherComponent does this.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot336.Configs;
using Monosyne.Scene.V3;
using Slots.Common.Utils;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot336.Switcher
{
    public class Slot336MaasSlotSwitcher : MultiModeSlotSwitcherBase
    {
        private readonly Slot336SwitcherConfig _switcherConfig;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IMultiReelEngine _reelEngines;

        public Slot336MaasSlotSwitcher(Slot336SwitcherConfig switcherConfig,
            ISlotSceneProvider slotSceneProvider, IMultiReelEngine reelEngines)
        {
            _switcherConfig = switcherConfig;
            _slotSceneProvider = slotSceneProvider;
            _reelEngines = reelEngines;
        }

        public override void Initialize()
        {
            // For the regular and free-spin modes, the mode value is also the index of its single
            // reel engine in ReelEngines.
            ActivationControllers.Add(new SlotActivationController(_switcherConfig.RegularSlotMode,
                GetSlotObjects(_switcherConfig.RegularSlotMode), _reelEngines.ReelEngines[_switcherConfig.RegularSlotMode].GetArray<ReelEngine>()));
            ActivationControllers.Add(new SlotActivationController(_switcherConfig.FreeSpinSlotMode,
                GetSlotObjects(_switcherConfig.FreeSpinSlotMode), _reelEngines.ReelEngines[_switcherConfig.FreeSpinSlotMode].GetArray<ReelEngine>()));
            // The respin modes each span several engines, whose indexes the config lists, and all
            // of them are activated together.
            ActivationControllers.Add(new SlotActivationController(_switcherConfig.BaseReSpinSlotMode,
                GetSlotObjects(_switcherConfig.BaseReSpinSlotMode),
                _switcherConfig.GetModeEngineIndexes(_switcherConfig.BaseReSpinSlotMode)
                    .Select(i => _reelEngines.ReelEngines[i]).ToList()));
            ActivationControllers.Add(new SlotActivationController(_switcherConfig.RedReSpinSlotMode,
                GetSlotObjects(_switcherConfig.RedReSpinSlotMode),
                _switcherConfig.GetModeEngineIndexes(_switcherConfig.RedReSpinSlotMode)
                    .Select(i => _reelEngines.ReelEngines[i]).ToList()));
        }

        private ControlNode[] GetSlotObjects(int engineIndex)
        {
            // The scene node id is built by putting the mode index into the configured pattern's
            // first placeholder, so every mode needs a matching node in the slot scene.
            string slotObjectName = string.Format(_switcherConfig.SlotObjectNamePattern, engineIndex);
            return _slotSceneProvider.SlotScene.FindById<ControlNode>(slotObjectName).GetArray();
        }
    }
}
