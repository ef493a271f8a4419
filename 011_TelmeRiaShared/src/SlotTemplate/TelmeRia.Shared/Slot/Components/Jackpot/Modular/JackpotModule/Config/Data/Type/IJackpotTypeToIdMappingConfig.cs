/*
 * Maps NamedJackpot keys to int ids through a get-only dictionary property.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Type
{
    using Slot.Components.Jackpot;
    using System.Collections.Generic;

    public interface IJackpotTypeToIdMappingConfig
    {
        IDictionary<NamedJackpot, int> TypeToIdMapping { get; }
    }
}
