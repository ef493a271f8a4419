/*
 * Maps slot mode ids to scene nodes and reel engines and switches between them. A
 * Slot253SlotSwitcher is built lazily on the first switch from five activation infos. These are
 * slot_0 for the regular and free-spin modes, bg_sides and reel_bg_0 for the free-spin mode, and
 * slot_1 for the re-spin mode. The regular, free-spin and re-spin entry points all forward their
 * mode id to that one switcher.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot253.SlotSwitcher;
using TelmeRia.Slot.SlotCommon.Slot252;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot317.SlotSwitcher
{
    internal class Slot317SlotSwitcherController : ISlotSwitcherControllerWithModes
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly ISlot252SlotSwitcherConfig _switchConfig;
        private readonly System.Lazy<ISlotSwitcher> _switcher;

        public Slot317SlotSwitcherController(IMultiReelEngine multiReelEngine, ISlotSceneProvider sceneProvider, ISlot252SlotSwitcherConfig switchConfig)
        {
            _multiReelEngine = multiReelEngine;
            _sceneProvider = sceneProvider;
            _switchConfig = switchConfig;
            // Creation is deferred, so scene nodes and engine indexes are only looked up on the
            // first switch, and the slot scene must be loaded by then. Lazy's default
            // thread-safety mode builds the switcher only once.
            _switcher = new System.Lazy<ISlotSwitcher>(CreateSwitcher);
        }

        private ISlotSwitcher CreateSwitcher()
        {
            SlotActivationInfo regularGame = GetActivationInfo("slot_0", _switchConfig.RegularSlotMode, "default", "hide");
            SlotActivationInfo freeSpinGame = GetActivationInfo("slot_0", _switchConfig.FreeSpinSlotMode, "default", "hide");
            SlotActivationInfo background = GetActivationInfo("bg_sides", _switchConfig.FreeSpinSlotMode, "bg_1", "bg_0");
            SlotActivationInfo backgroundHolder = GetActivationInfo("reel_bg_0", _switchConfig.FreeSpinSlotMode, "fs", "default");
            SlotActivationInfo reSpinGame = GetActivationInfo("slot_1", _switchConfig.RespinSlotMode, "show", "hide");
            var slotSwitcher = new Slot253SlotSwitcher(new List<SlotActivationInfo>
            {
                regularGame, freeSpinGame, background, backgroundHolder, reSpinGame
            });
            // Initialize runs before the switcher is returned and cached, so every Switch call
            // reaches an initialized switcher.
            slotSwitcher.Initialize();

            return slotSwitcher;
        }

        private SlotActivationInfo GetActivationInfo(string holderName, int modeId, string activateState, string deactivateState)
        {
            // The engines are those at the indexes the config lists for this mode. They are passed
            // to SlotActivationInfo with the mode id, the scene node whose id is holderName, and
            // the two state names unchanged.
            List<ReelEngine> reelEngines = _multiReelEngine.ReelEngines.GetItemsByIndex(_switchConfig.GetModeEngineIndexes(modeId)).ToList();
            var controlNodes = new List<ControlNode>
            {
                _sceneProvider.SlotScene.FindById<ControlNode>(holderName),
            };
            return new SlotActivationInfo(modeId, reelEngines, controlNodes, activateState, deactivateState);
        }

        public void SwitchToRegular(int mode)
        {
            _switcher.Value.Switch(mode);
        }

        public void SwitchToFreeSpins(int mode)
        {
            _switcher.Value.Switch(mode);
        }

        public void SwitchToReSpins(int mode)
        {
            _switcher.Value.Switch(mode);
        }
    }
}
