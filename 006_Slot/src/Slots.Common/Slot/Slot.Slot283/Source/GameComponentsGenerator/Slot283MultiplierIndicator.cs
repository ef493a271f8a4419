/*
 * Posts the state-machine event "state_{stateId}" to each active indicator node and skips inactive
 * ones; for example, stateId 2 sends "state_2".
 */
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Slot.Slot283.MultiplierIndicator;

namespace TelmeRia.Slot.Slot.Slot283
{
    public class Slot283MultiplierIndicator: ISlotMultiplierIndicatorStateSwitcher
    {
        public void SwitchIndicatorState(IReadOnlyList<AbstractNode> indicatorObjectList, int stateId)
        {
            string state = $"state_{stateId}";

            var nodes = indicatorObjectList
                .Where(i => i.Active);

            nodes.ForEach(i =>
            {
                i.PostStateMachineEvent(state);
            });
        }
    }
}
