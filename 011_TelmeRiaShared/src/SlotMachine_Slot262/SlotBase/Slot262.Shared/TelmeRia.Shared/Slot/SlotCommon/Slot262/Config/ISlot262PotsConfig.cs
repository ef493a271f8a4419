/*
 * Gives the pot icon range with its string, a list of jackpot ranges with strings, and a flat list
 * of all pot and jackpot icon ids.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot262.Config
{
    public interface ISlot262PotsConfig
    {
        System.Tuple<Range, string> PotIconIds { get; }
        List<System.Tuple<Range, string>> AllJackpots { get; }
        
        IList<int> AllPotAndJackpotsIcons { get; }
    }
}
