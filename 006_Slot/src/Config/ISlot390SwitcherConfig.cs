/*
 * Extends the default switcher config with a settable re-spin mode and a lookup that returns a
 * list of engine indexes for a game mode.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot390.Config
{
    public interface ISlot390SwitcherConfig : IDefaultSwitcherConfig
    {
        int RespinMode { get; set; }
        List<int> GetModeEngineIndexes(int gameMode);
    }
}
