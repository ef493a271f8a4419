/*
 * Switches the slot scene among its regular, free-spin and respin modes. The scene switcher node
 * and the mode switcher are created lazily, so no scene lookups happen until the first switch. The
 * mode switcher maps each mode id to its reel engines and scene objects. Each switch posts the
 * mode id as a state-machine event to the scene switcher node, then activates that mode's engines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot253.SlotSwitcher;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot264.SlotSwitcher
{
    public class Slot264SlotSwitcherController : ISlotSwitcherController
    {
        private readonly ISlotSceneProvider _sceneProvider;

        private readonly ISlotSwitcherModesEngineConfig _switchConfig;

        private readonly Shared.Slot.MultiEngine.IMultiReelEngine _reelEngine;

        private readonly IStageHolder _stageHolder;

        private readonly Lazy<ISlotSwitcher> _switcher;

        private readonly Lazy<AbstractNode> _switcherObject;

        public Slot264SlotSwitcherController(
            ISlotSceneProvider sceneProvider,
            ISlotSwitcherModesEngineConfig switchConfig,
            Shared.Slot.MultiEngine.IMultiReelEngine reelEngine,
            IStageHolder stageHolder
        )
        {
            _sceneProvider = sceneProvider;
            _switchConfig = switchConfig;
            _reelEngine = reelEngine;
            _stageHolder = stageHolder;
            // Created on first use, so the slot scene must be available by the first Switch call.
            _switcher = new Lazy<ISlotSwitcher>(CreateSwitcher);
            _switcherObject =
                new Lazy<AbstractNode>(() => _sceneProvider.SlotScene.FindById<AbstractNode>("SceneSwitcher"));
        }

        private ISlotSwitcher CreateSwitcher()
        {
            // Regular and free-spin modes share the same scene object, for example "slot_1".
            // Respins use their own object, found by the respin mode id.
            var regular = GetSlotModeObject(_switchConfig.RegularSlotMode);
            var respin = GetSlotModeObject(_switchConfig.RespinSlotMode);
            var infos = new List<SlotActivationInfo>();
            infos.Add(GetActivationInfo(_switchConfig.RegularSlotMode, regular));
            infos.Add(GetActivationInfo(_switchConfig.FreeSpinSlotMode, regular));
            infos.Add(GetActivationInfo(_switchConfig.RespinSlotMode, respin));
            var switcher = new Slot253SlotSwitcher(infos);
            // The switcher is initialised once, when the lazy value is first read.
            switcher.Initialize();
            return switcher;
        }

        private ControlNode GetSlotModeObject(int modeId) =>
            _sceneProvider.SlotScene.FindById<ControlNode>($"slot_{modeId}");

        /// <summary>
        /// Each mode is shown and hidden through the "show" and "hide" names on its objects.
        /// </summary>
        private SlotActivationInfo GetActivationInfo(int modeId, params ControlNode[] objects) => new
            SlotActivationInfo(modeId, GetSlotModeEngines(modeId), GetSlotModeObjects(objects), "show", "hide");

        /// <summary>
        /// Engine indexes from the config select entries of the multi-engine list; an index out of
        /// range throws when the switcher is created.
        /// </summary>
        private IReadOnlyList<Core.ReelEngine> GetSlotModeEngines(int modeId) =>
            _switchConfig.GetModeEngineIndexes(modeId)
                .Select(i => _reelEngine.ReelEngines[i]).ToList();

        private IReadOnlyList<ControlNode> GetSlotModeObjects(params ControlNode[] objects) =>
            new List<ControlNode>(objects);

        public void SwitchToRegular()
        {
            _switcherObject.Value.PostStateMachineEvent(_switchConfig.RegularSlotMode.ToString());
            _switcher.Value.Switch(_switchConfig.RegularSlotMode);
        }

        public void SwitchToReSpins()
        {
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            // When the stage is already cancelled, neither the scene event nor the engine switch
            // happens, so the scene stays in its current mode.
            if (_stageHolder.CurrentStage.StageCancellationToken.IsCancellationRequested) return;
            _switcherObject.Value.PostStateMachineEvent(_switchConfig.RespinSlotMode.ToString());
            _switcher.Value.Switch(_switchConfig.RespinSlotMode);
        }

        public void SwitchToFreeSpins()
        {
            _switcherObject.Value.PostStateMachineEvent(_switchConfig.FreeSpinSlotMode.ToString());
            _switcher.Value.Switch(_switchConfig.FreeSpinSlotMode);
        }
    }
}
