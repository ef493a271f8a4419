/*
 * Exposes cash icon ids as an IList of ints, which callers can modify through the list.
 */
namespace TelmeRia.Shared.Slot.Components.CashIcons
{
    using System.Collections.Generic;

    public interface ICashIconConfig
    {
        IList<int> CashIconIds { get; }
    }
}
