/*
 * Extends the cash icon config with a settable int-to-int dictionary alongside the icon id list.
 */
namespace TelmeRia.Shared.Slot.Components.CashIcons
{
    using System.Collections.Generic;

    public interface IMappedPaytableCashIconsConfig : ICashIconConfig
    {
        IDictionary<int, int> CashIconsMap { get; set; }
    }
}
