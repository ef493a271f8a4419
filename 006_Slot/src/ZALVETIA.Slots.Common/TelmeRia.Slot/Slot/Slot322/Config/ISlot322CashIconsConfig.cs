/*
 * Three settable integer lists for Slot322: cash icon ids, kite icon ids and multipliers.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot322.Config
{
    /// <summary>
    /// Slot Cash Icons.
    /// </summary>
    public interface ISlot322CashIconsConfig
    {
        IList<int> CashIcons { get; set; }
        
        IList<int> KiteIcons { get; set; }

        IList<int> Multipliers { get; set; }
    }
}
