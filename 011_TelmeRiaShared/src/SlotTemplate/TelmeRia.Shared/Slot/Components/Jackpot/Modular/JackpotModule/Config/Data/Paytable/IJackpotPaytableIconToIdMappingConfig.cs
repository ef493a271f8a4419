/*
 * Maps jackpot ids to icon ids, both ints, through a get-only dictionary property.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.Data.Paytable
{
    using System.Collections.Generic;

    public interface IJackpotPaytableIconToIdMappingConfig
    {
        IDictionary<int, int> JackpotIdToIconId { get; }
    }
}
