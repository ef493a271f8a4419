/*
 * Maps int indices to NamedJackpot values through a get-only dictionary property.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot
{
    using System.Collections.Generic;

    public interface IJackpotMappingConfig
    {
        IDictionary<int, NamedJackpot> JackpotIndexNames { get; }
    }
}
