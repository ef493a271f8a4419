/*
 * Switches the scene between slot modes through a list of activation controllers, each tied to one
 * mode, a set of scene nodes, reel engines and a pair of state names. Initialize must run first to
 * fill the list. SwitchToRegular, SwitchToFreeSpins and SwitchToReSpins all go straight to Switch,
 * so the mode number alone decides what is shown.
 */
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot356.Configs;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using System.Linq;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot356.Switcher
{
    public class Slot356SlotSwitcher : SlotSwitcherBase, ISlotSwitcherControllerWithModes
    {
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IMultiReelEngine _reelEngines;

        public Slot356SlotSwitcher(Slot356SlotSwitcherConfig switcherConfig, ISlotSceneProvider slotSceneProvider, IMultiReelEngine reelEngines)
        {
            _switcherConfig = switcherConfig;
            _slotSceneProvider = slotSceneProvider;
            _reelEngines = reelEngines;
        }

        public override void Initialize()
        {
            ActivationControllers.Add(new SlotActivationController(_switcherConfig.RegularSlotMode, GetSlotObjects(_switcherConfig.RegularSlotMode), _reelEngines.ReelEngines[_switcherConfig.RegularSlotMode].GetArray(), "default", "hide"));
            // Free spins mode gets two controllers: the "bg_sides" node with the "bg_1"/"bg_0"
            // states, and, on the next line, the regular slot objects and engines, so free spins
            // reuses the regular reels and adds a background change.
            ActivationControllers.Add(new SlotActivationController(_switcherConfig.FreeSpinsSlotMode,  _slotSceneProvider.SlotScene.FindById<ControlNode>("bg_sides").GetArray(), _reelEngines.ReelEngines[_switcherConfig.RegularSlotMode].GetArray(), "bg_1", "bg_0"));
            ActivationControllers.Add(new SlotActivationController(_switcherConfig.FreeSpinsSlotMode, GetSlotObjects(_switcherConfig.RegularSlotMode), _reelEngines.ReelEngines[_switcherConfig.RegularSlotMode].GetArray(), "default", "hide"));
            // Re-spin modes get their engines from GetModeEngineIndexes, so one mode can span
            // several engines.
            ActivationControllers.Add(new SlotActivationController(_switcherConfig.RegularReSpinsSlotMode, GetSlotObjects(_switcherConfig.RegularReSpinsSlotMode), _switcherConfig.GetModeEngineIndexes(_switcherConfig.RegularReSpinsSlotMode).Select(i => _reelEngines.ReelEngines[i]).ToList(), "show", "hide"));
            ActivationControllers.Add(new SlotActivationController(_switcherConfig.DoubleReSpinsSlotMode, GetSlotObjects(_switcherConfig.DoubleReSpinsSlotMode), _switcherConfig.GetModeEngineIndexes(_switcherConfig.DoubleReSpinsSlotMode).Select(i => _reelEngines.ReelEngines[i]).ToList(), "show", "hide"));
        }

        private ControlNode[] GetSlotObjects(int engineIndex)
        {
            // The mode number becomes the id suffix; for example, mode 3 looks up "slot_3".
            var id = $"slot_{engineIndex}";
            return _slotSceneProvider.SlotScene.FindById<ControlNode>(id).GetArray();
        }

        public void SwitchToRegular(int mode)
        {
            Switch(mode);
        }

        public void SwitchToFreeSpins(int mode)
        {
            Switch(mode);
        }

        public void SwitchToReSpins(int mode)
        {
            Switch(mode);
        }

        public override void Switch(int mode)
        {
            // All controllers are deactivated before the matching ones are activated. Nodes shared
            // by two modes, such as the regular slot objects used by both regular and free spins,
            // therefore end up in the new mode's state.
            ActivationControllers.ForEach(x => x.Deactivate());
            ActivationControllers.Where(x => x.Mode == mode).ForEach(x => x.Activate());
            CurrentMode = mode;
        }
    }
}
