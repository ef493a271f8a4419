/*
 * Switches the scene between the regular and respin slot modes by driving a Slot253SlotSwitcher
 * built on first use. Each mode takes its id from the modes config and the reel engines at the
 * config's indexes for that mode. It also takes the array from the scene node named slot_ plus the
 * id, and uses show and default as its state events.
 */
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot253.SlotSwitcher;
using Slots.Common.Utils;
using Monosyne.Scene.V3;
using System;
using System.Linq;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot245.SlotSwitcher
{
    public class Slot245SlotSwitcherController : ISlotSwitcherController
    {
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly ISlotSwitcherModesEngineConfig _switchConfig;
        private readonly IMultiReelEngine _reelEngine;

        private readonly Lazy<Slot253SlotSwitcher> _switcher;

        public Slot245SlotSwitcherController(ISlotSceneProvider sceneProvider, ISlotSwitcherModesEngineConfig switchConfig, IMultiReelEngine reelEngine)
        {
            _sceneProvider = sceneProvider;
            _switchConfig = switchConfig;
            _reelEngine = reelEngine;

            // Lazy, so scene nodes and reel engines are read only when the first switch is
            // requested.
            _switcher = new Lazy<Slot253SlotSwitcher>(CreateSwitcher);
        }

        private Slot253SlotSwitcher CreateSwitcher()
        {
            var engines = _reelEngine.ReelEngines;

            var regular = new SlotActivationInfo(
                _switchConfig.RegularSlotMode,
                _switchConfig
                    .GetModeEngineIndexes(_switchConfig.RegularSlotMode)
                    .Select(i => engines[i])
                    .ToList(),
                GetSlotModeObject(_switchConfig.RegularSlotMode).GetArray(), "show", "default");

            var respin = new SlotActivationInfo(
                _switchConfig.RespinSlotMode,
                _switchConfig
                    .GetModeEngineIndexes(_switchConfig.RespinSlotMode)
                    .Select(i => engines[i])
                    .ToList(),
                GetSlotModeObject(_switchConfig.RespinSlotMode).GetArray(), "show", "default");

            var switcher = new Slot253SlotSwitcher(new[] { regular, respin });
            // Initialize runs once, here, before the switcher is handed out to either switch
            // method.
            switcher.Initialize();
            return switcher;
        }

        /// <summary>
        /// Mode 2, for example, looks up the node with id slot_2.
        /// </summary>
        private ControlNode GetSlotModeObject(int modeId) => _sceneProvider.SlotScene.FindById<ControlNode>($"slot_{modeId}");

        public void SwitchToRegular() => _switcher.Value.Switch(_switchConfig.RegularSlotMode);

        public void SwitchToFreeSpins()
        { 
        }

        public void SwitchToReSpins() => _switcher.Value.Switch(_switchConfig.RespinSlotMode);
    }
}
