/*
 * Exposes the jackpot controls as an IEnumerable, so callers can iterate them, while the interface
 * offers no indexing or adding.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.ControlHolder
{
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item;
    using System.Collections.Generic;

    public interface IJackpotControlProvider
    {
        IEnumerable<IJackpotControl> JackpotControls { get; }
    }
}
