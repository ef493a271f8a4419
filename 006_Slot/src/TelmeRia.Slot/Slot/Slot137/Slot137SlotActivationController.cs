using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using Monosyne.Actions;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot137
{
    /// <summary>
    /// A slot mode of slot 137 (the regular slot, or the respin slots): the switcher plays its switch as an action, the
    /// mode's slot objects going to their show (or hide) state while its reel engines turn on (or off).
    /// </summary>
    internal class Slot137SlotActivationController : SlotActivationController, IActionSlotActivationController
    {
        public Slot137SlotActivationController(int mode, IReadOnlyList<ControlNode> slotObjects,
            IReadOnlyList<ReelEngine> reelEngines, string activeState, string inactiveState)
            : base(mode, slotObjects, reelEngines, activeState, inactiveState)
        {
        }

        public AbstractIntervalAction GetActivateAction() => GetChangeStateAction(true);

        public AbstractIntervalAction GetDeactivateAction() => GetChangeStateAction(false);

        private AbstractIntervalAction GetChangeStateAction(bool isActive)
        {
            var state = isActive ? ActiveState : InactiveState;
            var actions = new List<AbstractIntervalAction>
            {
                new FuncIntervalAction(() =>
                {
                    foreach (var engine in ReelEngines)
                    {
                        engine.Active = isActive;
                    }
                })
            };
            actions.AddRange(SlotObjects.Select(slotObject => slotObject.PostStateMachineEventAndWait(state)));
            return new ParallelInterval(actions);
        }
    }
}
