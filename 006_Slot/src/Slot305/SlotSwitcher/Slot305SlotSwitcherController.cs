/*
 * Maps each slot mode onto its reel engines and its scene node, and switches between them. The
 * switcher is built on the first switch: the four configured modes are deduplicated, and each
 * becomes an activation entry. An entry holds the engines at that mode's config indexes and the
 * scene's "slot_{mode}" control node, which is shown and hidden through its "show" and "hide"
 * states. Each switch first posts the mode number as an event on the "SceneSwitcher" node, then
 * tells the switcher to activate that mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot253.SlotSwitcher;
using TelmeRia.Slot.SlotCommon.Slot252;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot305.SlotSwitcher
{
    /// <summary>
    /// Switches slot 305 between its modes (regular, free spins, re-spins, giant reel re-spins): each mode shows its
    /// scene object "slot_{mode}" and activates the mode's reel engines of the switcher config, as 264's switcher does.
    /// </summary>
    public class Slot305SlotSwitcherController : ISlot252SlotSwitcherController
    {
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly ISlot252SlotSwitcherConfig _switchConfig;
        private readonly Shared.Slot.MultiEngine.IMultiReelEngine _reelEngine;
        private readonly Lazy<ISlotSwitcher> _switcher;
        private readonly Lazy<AbstractNode> _switcherObject;

        public Slot305SlotSwitcherController(
            ISlotSceneProvider sceneProvider,
            ISlot252SlotSwitcherConfig switchConfig,
            Shared.Slot.MultiEngine.IMultiReelEngine reelEngine)
        {
            _sceneProvider = sceneProvider;
            _switchConfig = switchConfig;
            _reelEngine = reelEngine;
            // Lazy, so neither the scene nor the reel engines are read at construction, only on
            // the first switch.
            _switcher = new Lazy<ISlotSwitcher>(CreateSwitcher);
            _switcherObject =
                new Lazy<AbstractNode>(() => _sceneProvider.SlotScene.FindById<AbstractNode>("SceneSwitcher"));
        }

        private ISlotSwitcher CreateSwitcher()
        {
            var modes = new[]
            {
                _switchConfig.RegularSlotMode, _switchConfig.FreeSpinSlotMode, _switchConfig.RespinSlotMode,
                _switchConfig.RespinGiantReelSlotMode
            };
            // Distinct keeps one entry per mode number: if, say, the respin and giant respin modes
            // are both 2, only one entry for mode 2 is built.
            var infos = modes.Distinct().Select(mode => new SlotActivationInfo(mode,
                _switchConfig.GetModeEngineIndexes(mode).Select(i => _reelEngine.ReelEngines[i]).ToList(),
                new List<ControlNode> { _sceneProvider.SlotScene.FindById<ControlNode>($"slot_{mode}") },
                "show", "hide")).ToList();
            var switcher = new Slot253SlotSwitcher(infos);
            // Initialized once here, before any Switch call reaches it.
            switcher.Initialize();
            return switcher;
        }

        private void Switch(int mode)
        {
            // The event name is the mode number as text, so mode 2 posts "2". The scene gets the
            // event before the engines switch.
            _switcherObject.Value.PostStateMachineEvent(mode.ToString());
            _switcher.Value.Switch(mode);
        }

        public void SwitchToRegular() => Switch(_switchConfig.RegularSlotMode);

        public void SwitchToFreeSpins() => Switch(_switchConfig.FreeSpinSlotMode);

        public void SwitchToReSpins() => Switch(_switchConfig.RespinSlotMode);

        public void SwitchToGiantReSpins() => Switch(_switchConfig.RespinGiantReelSlotMode);
    }
}
