using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.MultiEngine.SlotSwitch
{
    /// <summary>
    /// The slot switcher of a slot whose modes the config lists (IDefaultSwitcherConfig): each mode shows its reel
    /// engines and its slot object (slot_{mode} on the slot scene) in the mode's active and inactive states.
    /// </summary>
    public class DefaultMultiModeSlotSwitcher : MultiModeSlotSwitcherBase
    {
        private readonly IDefaultSwitcherConfig _config;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly IMultiReelEngine _reelEngines;

        public DefaultMultiModeSlotSwitcher(IDefaultSwitcherConfig config, ISlotSceneProvider slotSceneProvider, IMultiReelEngine reelEngines)
        {
            _config = config;
            _slotSceneProvider = slotSceneProvider;
            _reelEngines = reelEngines;
        }

        public override void Initialize()
        {
            foreach (var switcherConfig in _config.SlotSwitchers)
            {
                ActivationControllers.Add(new SlotActivationController(
                    switcherConfig.GameMode,
                    _slotSceneProvider.SlotScene.FindById<ControlNode>($"slot_{switcherConfig.GameMode}").GetArray(),
                    switcherConfig.EngineIndexes.Select(i => _reelEngines.ReelEngines[i]).ToArray(),
                    switcherConfig.ActiveState,
                    switcherConfig.InactiveState));
            }
        }
    }
}
