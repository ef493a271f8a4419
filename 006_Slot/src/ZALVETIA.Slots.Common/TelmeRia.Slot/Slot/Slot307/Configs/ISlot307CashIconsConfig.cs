/*
 * Configuration contract with two settable integer lists, one of cash icon ids and one of
 * multipliers.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot307.Configs
{
    /// <summary>
    /// Slot Cash Icons.
    /// </summary>
    public interface ISlot307CashIconsConfig
    {
        IList<int> CashIcons { get; set; }

        IList<int> Multipliers { get; set; }
    }
}
