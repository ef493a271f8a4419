/*
 * Lists the slot switcher configs.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.MultiEngine.SlotSwitch
{
    public interface IDefaultSwitcherConfig
    {
        IList<SlotSwitcherConfig> SlotSwitchers { get; }
    }
}
