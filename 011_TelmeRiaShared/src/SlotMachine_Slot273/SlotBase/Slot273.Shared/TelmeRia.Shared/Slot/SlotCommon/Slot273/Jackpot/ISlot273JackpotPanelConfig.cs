/*
 * Settable lists for the jackpot panel map and the jackpot node ids; nothing here ties their
 * lengths together.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot273.Jackpot
{
    public interface ISlot273JackpotPanelConfig
    {
        IList<int> JackpotPanelMap { get; set; }
        IList<string> JackpotNodeIDs { get; set; }
    }
}
