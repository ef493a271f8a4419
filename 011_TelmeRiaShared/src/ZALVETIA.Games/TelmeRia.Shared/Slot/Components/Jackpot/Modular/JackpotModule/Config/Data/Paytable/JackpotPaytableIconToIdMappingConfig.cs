/*
 * Maps jackpot ids to paytable icon ids; the paytable-icon data calculator uses it to find prizes.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Paytable
{
    public class JackpotPaytableIconToIdMappingConfig : IJackpotPaytableIconToIdMappingConfig
    {
        public IDictionary<int, int> JackpotIdToIconId { get; set; }
    }
}
