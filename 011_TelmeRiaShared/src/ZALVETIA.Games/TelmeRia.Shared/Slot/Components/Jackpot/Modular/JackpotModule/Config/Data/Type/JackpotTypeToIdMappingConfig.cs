/*
 * Maps each NamedJackpot to the integer id that the data calculators look up.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type
{
    public class JackpotTypeToIdMappingConfig : IJackpotTypeToIdMappingConfig
    {
        public IDictionary<NamedJackpot, int> TypeToIdMapping { get; set; }
    }
}
