using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot273.Jackpot
{
    /// <summary>The jackpot panel of slot 273: the jackpot of each panel item, and the panel's jackpot nodes.</summary>
    public class Slot273JackpotPanelConfig : ISlot273JackpotPanelConfig
    {
        public IList<int> JackpotPanelMap { get; set; } = new List<int>();

        public IList<string> JackpotNodeIDs { get; set; } = new List<string>();
    }
}
