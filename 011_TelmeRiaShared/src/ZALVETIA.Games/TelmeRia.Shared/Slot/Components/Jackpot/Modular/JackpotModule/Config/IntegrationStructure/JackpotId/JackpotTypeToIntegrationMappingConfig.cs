/*
 * Holds a dictionary from NamedJackpot to an integer id, shaped like the type-to-id mapping
 * config.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId
{
    public class JackpotTypeToIntegrationMappingConfig : IJackpotTypeToIntegrationMappingConfig
    {
        public IDictionary<NamedJackpot, int> TypeToIdMapping { get; set; }
    }
}
