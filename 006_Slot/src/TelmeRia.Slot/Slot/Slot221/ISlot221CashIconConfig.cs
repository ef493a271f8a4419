using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.CashIcons;

namespace TelmeRia.Slot.Slot.Slot221
{
    /// <summary>The Slot221 cash icons: their progressive ids and the id offset of their inactive copies.</summary>
    public interface ISlot221CashIconConfig : ICashIconConfig
    {
        IDictionary<int, int> CashIconsProgressIds { get; }
        int InactiveCashIconIdDuplicateInterval { get; }
    }
}
