/*
 * Registers two activation controllers in the base switcher's list, one per mode. The regular mode
 * pairs node slot_{RegularSlotIndex} with the engine at that index. The respin mode pairs node
 * slot_{RespinSlotIndex} with every engine in RespinEngineIndexes. Both controllers use the "show"
 * and "default" states. Initialize must run before switching.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot190.SlotSwitch
{
    public class Slot190SlotSwitcher : SlotSwitcherBase
    {
        /// <summary>
        /// Scene node name per slot: index 1 gives "slot_1".
        /// </summary>
        protected const string SlotNamePattern = "slot_{0}";

        protected readonly ContainerNode SlotScene;
        protected readonly int RegularSlotIndex;
        protected readonly int RespinSlotIndex;

        protected readonly int RegularSlotMode;
        protected readonly int RespinSlotMode;

        protected readonly IReadOnlyList<ReelEngine> ReelEngines;
        protected readonly IReadOnlyList<int> RespinEngineIndexes;

        public Slot190SlotSwitcher(
            IReadOnlyList<ReelEngine> reelEngines, 
            ContainerNode slotScene,
            int regularSlotIndex, int respinSlotIndex, 
            int regularSlotMode, int respinSlotMode, 
            IReadOnlyList<int> respinEngineIndexes)
        {
            ReelEngines = reelEngines;
            SlotScene = slotScene;
            RegularSlotIndex = regularSlotIndex;
            RespinSlotIndex = respinSlotIndex;
            RegularSlotMode = regularSlotMode;
            RespinSlotMode = respinSlotMode;
            RespinEngineIndexes = respinEngineIndexes;
        }

        public override void Initialize()
        {
            var regularSlotObject = SlotScene.FindById<ControlNode>(string.Format(SlotNamePattern, RegularSlotIndex));
            var respinSlotObject = SlotScene.FindById<ControlNode>(string.Format(SlotNamePattern, RespinSlotIndex));

            // RegularSlotIndex serves both as the node suffix and as the engine index.
            ActivationControllers.Add(new SlotActivationController(
                RegularSlotMode, 
                regularSlotObject.GetArray(), 
                ReelEngines[RegularSlotIndex].GetArray(), 
                "show", 
                "default"));
            // The respin slot drives several engines, looked up by each index in
            // RespinEngineIndexes.
            ActivationControllers.Add(new SlotActivationController(
                RespinSlotMode, 
                respinSlotObject.GetArray(), 
                RespinEngineIndexes.Select(i => ReelEngines[i]).ToList(), 
                "show", 
                "default"));
        }
    }
}
