/*
 * Maps NamedJackpot keys to int ids, with the same property name and shape as
 * IJackpotTypeToIdMappingConfig.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.JackpotId
{
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using System.Collections.Generic;

    public interface IJackpotTypeToIntegrationMappingConfig
    {
        IDictionary<NamedJackpot, int> TypeToIdMapping { get; }
    }
}
