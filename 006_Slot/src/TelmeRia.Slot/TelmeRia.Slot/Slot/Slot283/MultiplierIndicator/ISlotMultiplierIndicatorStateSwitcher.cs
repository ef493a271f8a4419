/*
 * Switches a list of indicator scene nodes to the state with the given integer id.
 */
using Monosyne.Scene.V3;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot283.MultiplierIndicator
{
    public interface ISlotMultiplierIndicatorStateSwitcher
    {
        void SwitchIndicatorState(IReadOnlyList<AbstractNode> indicatorObjectList, int stateId);
    }
}
