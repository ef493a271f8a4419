/*
 * Combines two switcher configs and adds a respin giant-reel mode number.
 */
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.SlotCommon.Slot252;

public interface ISlot252SlotSwitcherConfig : ISlotSwitcherModesEngineConfig, ISlotSwitcherConfig
{
    int RespinGiantReelSlotMode { get; }
}
