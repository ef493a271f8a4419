/*
 * Switches the scene between the regular and re-spin slot layouts. On the first switch, a lazily
 * built switcher is created. For each of the two configured mode ids, it gathers the reel engines
 * listed by the config and the scene node "slot_{mode}". It wraps these in activation info with
 * "show" and "hide" animation names and initializes a Slot253SlotSwitcher. Switching to free spins
 * does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot253.SlotSwitcher;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.SceneExtensions;

namespace TelmeRia.Slot.Slot.Slot262.SlotSwitcher
{
    internal class Slot262SlotSwitcherController : ISlotSwitcherController
    {
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly ISlotSwitcherModesEngineConfig _switchConfig;
        private readonly IMultiReelEngine _reelEngine;
        private readonly System.Lazy<ISlotSwitcher> _switcher;

        public Slot262SlotSwitcherController(ISlotSceneProvider sceneProvider, ISlotSwitcherModesEngineConfig switchConfig,
            IMultiReelEngine reelEngine)
        {
            _sceneProvider = sceneProvider;
            _switchConfig = switchConfig;
            _reelEngine = reelEngine;
            // Lazy creation delays the scene and engine lookups until the first Switch call, so
            // they need not exist at construction.
            _switcher = new System.Lazy<ISlotSwitcher>(CreateSwitcher);
        }

        private ISlotSwitcher CreateSwitcher()
        {
            var regularSlotObject = GetSlotModeObject(_switchConfig.RegularSlotMode);
            var respinSlotObject = GetSlotModeObject(_switchConfig.RespinSlotMode);
            
            var activationInfoList = new List<SlotActivationInfo>();
            activationInfoList.Add(GetActivationInfo(_switchConfig.RegularSlotMode, regularSlotObject));
            activationInfoList.Add(GetActivationInfo(_switchConfig.RespinSlotMode, respinSlotObject));

            var switcher = new Slot253SlotSwitcher(activationInfoList);
            switcher.Initialize();
            return switcher;
        }

        private SlotActivationInfo GetActivationInfo(int modeId, params ControlNode[] objects)
        {
            // Each mode is shown or hidden through animations named "show" and "hide" on its
            // objects.
            return new SlotActivationInfo(modeId, GetSlotModeEngines(modeId), GetSlotModeObjects(objects),
                "show", "hide");
        }

        private IReadOnlyList<ReelEngine> GetSlotModeEngines(int modeId)
        {
            // The config gives indexes into the shared engine list. An index outside that list
            // throws.
            return _switchConfig.GetModeEngineIndexes(modeId).Select(i => _reelEngine.ReelEngines[i]).ToList();
        }

        private ControlNode GetSlotModeObject(int modeId)
        {
            // For example, mode id 2 looks up the node "slot_2".
            return _sceneProvider.SlotScene.FindById<ControlNode>($"slot_{modeId}");
        }

        private IReadOnlyList<ControlNode> GetSlotModeObjects(params ControlNode[] objects)
        {
            return  new List<ControlNode>(objects);
        }

        public void SwitchToRegular()
        {
            _switcher.Value.Switch(_switchConfig.RegularSlotMode);
        }

        /// <summary>
        /// Leaves the current mode unchanged.
        /// </summary>
        public void SwitchToFreeSpins()
        {
            
        }

        public void SwitchToReSpins()
        {
            _switcher.Value.Switch(_switchConfig.RespinSlotMode);
        }
    }
}
