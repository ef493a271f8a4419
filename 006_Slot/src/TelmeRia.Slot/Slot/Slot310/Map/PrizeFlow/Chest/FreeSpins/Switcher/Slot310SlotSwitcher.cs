/*
 * Multi-mode slot switcher that builds one activation controller per configured switcher entry.
 * Each controller gets the entry's game mode, the scene nodes with id "slot_<mode>", the reel
 * engines chosen by the entry's engine indexes, and its active and inactive state names.
 */
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Switcher
{
    [Transient]
    public class Slot310SlotSwitcher : MultiModeSlotSwitcherBase
    {
        private readonly IDefaultSwitcherConfig _config;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly Shared.Slot.MultiEngine.IMultiReelEngine _reelEngines;

        public Slot310SlotSwitcher(
            IDefaultSwitcherConfig config,
            ISlotSceneProvider slotSceneProvider,
            Shared.Slot.MultiEngine.IMultiReelEngine reelEngines
        )
        {
            _config = config;
            _slotSceneProvider = slotSceneProvider;
            _reelEngines = reelEngines;
        }

        public override void Initialize()
        {
            // Nothing is cleared first, so each call to Initialize appends another full set of
            // controllers to ActivationControllers.
            foreach (var switcherConfig in _config.SlotSwitchers)
            {
                ActivationControllers.Add(CreateSlotActivationController(switcherConfig));
            }
        }

        private SlotActivationController CreateSlotActivationController(SlotSwitcherConfig switcherConfig)
        {
            // Engine indexes are positions in the multi-reel engine's list; indexes [0, 2] give
            // the controller the first and third engines.
            return new Slot310SlotActivationController(
                switcherConfig.GameMode,
                GetSlotObjects(switcherConfig.GameMode),
                switcherConfig.EngineIndexes.Select(i => _reelEngines.ReelEngines[i]).ToArray(),
                switcherConfig.ActiveState,
                switcherConfig.InactiveState);
        }

        /// <summary>
        /// The parameter receives the entry's game mode: mode 2 looks up id "slot_2", and GetArray
        /// turns the lookup result into an array.
        /// </summary>
        private ControlNode[] GetSlotObjects(int engineIndex)
        {
            var slotObjectId = $"slot_{engineIndex}";
            
            return _slotSceneProvider.SlotScene.FindById<ControlNode>(slotObjectId).GetArray();
        }
    }
}
